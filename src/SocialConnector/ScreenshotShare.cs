/*
 * Captures the screen into a texture and shares it through SocialConnector. ScreenShotSave hides
 * the camera button, fades the header and hall, shows the title logo, reads the rendered frame
 * into CD.C_Screenshot, then restores the UI and opens the share popup. ScreenShotShare writes
 * that stored texture to a PNG for sharing. On Android it also saves a timestamped copy to the
 * Screenshots folder and registers it with the media scanner. OneScreenShotShare ignores the
 * stored texture and shares a fresh capture instead, so ScreenShotSave is needed first only for
 * ScreenShotShare.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using DG.Tweening;

namespace SocialConnector
{
    public class ScreenshotShare : MonoBehaviour
    {
        [SerializeField] GameObject PopShare = null;
        [SerializeField] GameObject gTitleLogo = null;
        [SerializeField] GameObject uiBtnCamera = null;
        [SerializeField] GameObject uiComHeader = null;
        [SerializeField] GameObject uiHall = null;
        /// <summary>
        /// Shows or hides the camera button and sets the header and hall CanvasGroup alpha to 1 or
        /// 0. An inactive panel is skipped, so its alpha keeps whatever value it had.
        /// </summary>
        void UI_Display(bool b)
        {
            uiBtnCamera.SetActive(b);
            float a = b ? 1 : 0;
            if(uiComHeader.activeSelf) uiComHeader.GetComponent < CanvasGroup>().alpha = a;
            if (uiHall.activeInHierarchy) uiHall.GetComponent<CanvasGroup>().alpha = a;
        }
        public void ScreenShotSave()
        {
            StartCoroutine(_ScreenshotTexture2D());
        }
        public void ScreenShotShare()
        {
            StartCoroutine(SocialShare());
            // Saving to the device's picture folder is an Android matter, as ScanMedia is.
            if (Application.platform == RuntimePlatform.Android) StartCoroutine(AndroidSave());
        }
        public void OneScreenShotShare()
        {
            StartCoroutine(OneShotShare());
        }

        IEnumerator _ScreenshotTexture2D()
        {
            Ad_Manager.instance.Banner_Show(false);
            M_Cover.instance.TouchBlock(true);
            gTitleLogo.SetActive(true);
            UI_Display(false);

            // ReadPixels must wait until rendering of this frame ends, so the image includes the
            // logo and leaves out the UI hidden just above.
            yield return new WaitForEndOfFrame();

            Texture2D _texture2D = new Texture2D(Screen.width, Screen.height);
            _texture2D.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            _texture2D.Apply();

            while (true)
            {
                if (_texture2D != null) break;
                yield return null;
            }
            CD.C_Screenshot = _texture2D;

            gTitleLogo.SetActive(false);
            UI_Display(true);
            // The short delay lets the restored UI show before touches are unblocked and the
            // banner and popup return.
            yield return new WaitForSeconds(0.1f);

            M_Cover.instance.TouchBlock(false);
            Ad_Manager.instance.Banner_Show(true);
            PopShare.SetActive(true);
        }

        IEnumerator SocialShare()
        {
            Texture2D _screenshot = CD.C_Screenshot;
            string imgPath = Application.persistentDataPath + "/image.png";

            // Removes the previous image so the existence wait below refers to this write.
            File.Delete(imgPath);

            using (FileStream file = new FileStream(imgPath, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter writer = new BinaryWriter(file))
                {
                    writer.Write(_screenshot.EncodeToPNG());
                }
            }

            while (true)
            {
                if (File.Exists(imgPath)) break;
                yield return null;
            }

            string subject = L10N.Key("App_Title");
            string msg = L10N.Key("Share_Text");

            SocialConnector.Share(subject, msg, imgPath);
        }

        IEnumerator AndroidSave()
        {
            string imgPath = "";

            using (AndroidJavaClass environment_cls = new AndroidJavaClass("android.os.Environment"))
            {
                using (AndroidJavaObject externalStorageDirectory = environment_cls.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
                {
                    // Builds the folder from the external storage root plus "/Screenshots/",
                    // created below if it is missing.
                    imgPath = externalStorageDirectory.Call<string>("toString") + "/Screenshots/";
                }
            }

            if (!Directory.Exists(imgPath)) Directory.CreateDirectory(imgPath);

            DateTime _dateTime = DateTime.Now;
            string sDateTime = _dateTime.ToString("yyyy_MM_dd_HH_mm_ss");
            // The name is fairybakery_ followed by year, month, day, hour, minute and second
            // joined by underscores. Two saves in the same second get the same name, and
            // FileMode.Create overwrites the first.
            imgPath += "fairybakery_" + sDateTime + ".png";
            Texture2D _screenshot = CD.C_Screenshot;
            using (FileStream file = new FileStream(imgPath, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter writer = new BinaryWriter(file))
                {
                    writer.Write(_screenshot.EncodeToPNG());
                }
            }

            ScanMedia(imgPath);
            yield break;
        }

        void ScanMedia(string fileName)
        {
            if (Application.platform != RuntimePlatform.Android) return;

            using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
            using (var context = currentActivity.Call<AndroidJavaObject>("getApplicationContext"))
            using (var scanner = new AndroidJavaClass("android.media.MediaScannerConnection"))
            {
                // Passes one path and its PNG MIME type with no callback, so the new file is
                // indexed and shows up in gallery apps.
                scanner.CallStatic("scanFile", context, new string[] { fileName }, new string[] { "image/png" }, null);
            }
        }

        IEnumerator OneShotShare()
        {
            string imgPath = Application.persistentDataPath + "/image.png";

            File.Delete(imgPath);

            // CaptureScreenshot writes the file later, at the end of a frame. Deleting the old
            // image first keeps the wait below from seeing the previous capture as done. On a
            // mobile device it puts the name under the data path itself.
            ScreenCapture.CaptureScreenshot(Application.isMobilePlatform ? "image.png" : imgPath);

            // Polls once per frame until the capture file appears, then shares it with the
            // localized title and text.
            while (true)
            {
                if (File.Exists(imgPath)) break;
                yield return null;
            }

            string msg = L10N.Key("Share_Text");
            string subject = L10N.Key("App_Title");

            SocialConnector.Share(subject, msg, imgPath);
        }
    }
}
