using UnityEngine;
using UnityEngine.UI;


    public class PopLanguageCode : MonoBehaviour {

        // Use this for initialization
        private void Awake()
        {

        }

        private void OnEnable()
        {
        }

        private void Start()
        {

        }

        private void Update()
        {

        }

        private void OnDisable()
        {

        }

        /// <summary>
        /// Changing the language code reloads every object tagged "Localize"; a tagged object must
        /// have LocalizeText, LocalizeObjectSelect or LocalizeObject, or the else branch throws.
        /// </summary>
        public void SetLanguageCode(string _sCodeName)
        {
            DB.D_Localize = _sCodeName;

            foreach(GameObject tLocalizeObject in GameObject.FindGameObjectsWithTag("Localize"))
        {
            if (tLocalizeObject.gameObject.GetComponent<LocalizeText>())
            {
                tLocalizeObject.gameObject.GetComponent<LocalizeText>().Reload();
            }
            else if (tLocalizeObject.gameObject.GetComponent<LocalizeObjectSelect>())
            {
                tLocalizeObject.gameObject.GetComponent<LocalizeObjectSelect>().Reload();
            }
            else
            {
                tLocalizeObject.gameObject.GetComponent<LocalizeObject>().Reload();
            }
        }

        M_Localize.instance.Reload();

        GetComponent<PopContents>().PopClose();
    }
}
