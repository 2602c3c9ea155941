/*
 * Shows the dough on the table through a cooking round. OnEnable resets the Animator dough to its
 * first state and hides the three result doughs. Send_Dough switches the animation stage by count,
 * and Send_ResultDough replaces the Animator dough with the object for the grade and plays a short
 * squash.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Wd_TableDough : MonoBehaviour
{
    [SerializeField]
    private GameObject gDough;

    [SerializeField]
    private GameObject gDoughPerfect;
    [SerializeField]
    private GameObject gDoughGood;
    [SerializeField]
    private GameObject gDoughMiss;

    Animator arDough;

    void Awake()
    {
        arDough = gDough.GetComponent<Animator>();
    }

    void OnEnable()
    {
        gDough.SetActive(true);
        arDough.Play("dough_0", 0, 0f);
        DoughHide();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    public void Send_ResultDough(string _sQuality)
    {
        gDough.SetActive(false);
        ResultDoughAnimation(_sQuality);
    }

    public void Send_Dough(int _iCount)
    {
        // Counts map 2 to dough_3, 1 to dough_2 and 0 to dough_1; any other value returns to
        // dough_0. Each Play restarts from normalized time 0 on layer 0.
        switch (_iCount)
        {
            case 2:
                arDough.Play("dough_3", 0, 0f);
                break;
            case 1:
                arDough.Play("dough_2", 0, 0f);
                break;
            case 0:
                arDough.Play("dough_1", 0, 0f);
                break;
            default:
                arDough.Play("dough_0", 0, 0f);
                break;
        }
    }

    void ResultDoughAnimation(string _sQuality)
    {
        gDough.SetActive(false);
        GameObject _gDough = DoughObject(_sQuality);

        _gDough.SetActive(true);

        // Scales to 0.9 by 1.1, then to 1.1 by 0.9, then back to 1, taking 0.2s each for 0.6s in
        // total.
        DOTween.Sequence()
        .Append(_gDough.transform.DOScale(new Vector2(0.9f, 1.1f), 0.2f))
        .Append(_gDough.transform.DOScale(new Vector2(1.1f, 0.9f), 0.2f))
        .Append(_gDough.transform.DOScale(new Vector2(1f, 1f), 0.2f));
    }

    public void DoughHide()
    {
        if (gDoughPerfect.activeSelf)
        {
            gDoughPerfect.SetActive(false);
        }
        if (gDoughGood.activeSelf)
        {
            gDoughGood.SetActive(false);
        }

        if (gDoughMiss.activeSelf)
        {
            gDoughMiss.SetActive(false);
        }
    }

    /// <summary>
    /// Grades other than Perfect, Good or Miss give null.
    /// </summary>
    GameObject DoughObject(string _sQuality)
    {
        switch (_sQuality)
        {
            case "Perfect":
                return gDoughPerfect;
            case "Good":
                return gDoughGood;
            case "Miss":
                return gDoughMiss;
            default:
                return null;
        }
    }
}
