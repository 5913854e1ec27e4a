/*
 * Fetches a version and config record from a web service, then an ad list, and loads one randomly
 * chosen ad image into a texture. RequestAd has two phases, chosen by the static CheckForVersion
 * flag. Until a version reply has been fully parsed, it calls the version endpoint, handled by
 * AfterRequestVersion. After that it requests the ad list, which flows through AfterRequest,
 * GetImageAndURL and OnWebClientOpenReadCompleted. The callbacks run asynchronously and read the
 * shared request and response fields, so they rely on those fields still holding the request that
 * started them. All network and parse errors are swallowed.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using Microsoft.Xna.Framework.Graphics;

namespace XNABubbleShoot
{
    public class AdRequest
    {
        #region Fields

        HttpWebRequest request;
        WebResponse response;
        static string IPadress = "";
        static byte[] result = null;
        int adProviderCount = 0;

        bool getIp = false;
        ScreenManager screenManager;
        public static string UserAgent = string.Empty;
        /// <summary>
        /// Static, reset by the constructor and set at the start of AfterRequest, so it turns true
        /// once any ad reply arrives, even one that then fails.
        /// </summary>
        public static bool IsResponseCome = false;
        bool UrlAvailable = false;
        static Object uniqueId;
        string DeviceManufacture;
        string OperatingSystem;
        string DeviceName;

        static readonly Version TargetedVersion781 = new Version(7, 10, 8858);
        static readonly Version TargetedVersion782 = new Version(8, 0, 9903);
        static readonly Version TargetedVersion81 = new Version(8, 10, 12397);
        /// <summary>
        /// Static, so every instance shares it. Only a fully parsed version reply sets it, and
        /// after that RequestAd always asks for ads.
        /// </summary>
        public static bool CheckForVersion = false;
        string Url;
        static string resultString;
        Texture2D adImage;
        string clickURL = "";

        public string CLickURL
        {
            get
            {
                return clickURL;
            }
        }
        /// <summary>
        /// Until an image download succeeds, this returns the screen manager's blank texture
        /// instead of null, so callers can always draw it.
        /// </summary>
        public Texture2D Adimage
        {
            get
            {
                if (adImage != null)
                    return adImage;
                else
                    return GamePlay.Instance.screenManager.blank;
            }
        }

        #endregion

        #region Constructor
        public AdRequest(ScreenManager _screenManager, string _userAgent)
        {
            screenManager = _screenManager;
            IsResponseCome = false;
            adProviderCount = 0;
            UserAgent = _userAgent; 
        }

        #endregion

        #region Methods
       
        public void RequestAd()
        {
            try
            {
                // The first calls go to the version check. Because a failed parse leaves the flag
                // false, the next call retries the check rather than moving on to ads.
                if (!CheckForVersion)
                {
                    Url = "http://www.games-portal.example/CheckNewVersionAndroid.aspx?game=" + ScreenManager.Game_Name + "&level=" + MainPage.LevelNumber;
                    request = WebRequest.Create(Url) as HttpWebRequest;
                    request.UserAgent = UserAgent;
                    request.BeginGetResponse(new AsyncCallback(AfterRequestVersion), null);
                }
                else
                {
                    GetDeviceUniqueID();
                    Url = "http://www.games-portal.example/Ads_Android.aspx?app_name=" + ScreenManager.Game_Name;
                    request = WebRequest.Create(Url) as HttpWebRequest;
                    request.UserAgent = UserAgent;
                    request.BeginGetResponse(new AsyncCallback(AfterRequest), null);
                }
            }

            catch { }
        }

        void AfterRequest(IAsyncResult result)
        {
            // Set before reading, so it marks that the callback ran whether or not parsing
            // succeeds.
            IsResponseCome = true;
            try
            {
                response = request.EndGetResponse(result);
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    resultString = sr.ReadToEnd();
                    GetImageAndURL(resultString);

                }
            }
            catch (Exception)
            {
              
                return;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        void AfterRequestVersion(IAsyncResult result)
        {
            try
            {
                response = request.EndGetResponse(result);
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    resultString = sr.ReadToEnd();
                    // The reply is '#'-separated: version number, ad priority code, then day,
                    // month and year of the server time, then the banner refresh count. For
                    // example, "5#2" flags a new version if 5 exceeds GameVersion, picks priority
                    // code 2, and sets no server time.
                    string[] temp = resultString.Split('#');
                    // Split always returns at least one element, so this branch always runs. A
                    // non-numeric field throws, which skips the code after it, including setting
                    // CheckForVersion.
                    if (temp.Length > 0)
                    {
                        if (Convert.ToInt32(temp[0]) > ScreenManager.GameVersion)
                        {
                            ScreenManager.isNewVersionAvailable = true;
                        }

                        if (temp.Length > 4)
                            MainPage.ServerTime = new DateTime(Convert.ToInt32(temp[4]), Convert.ToInt32(temp[3]), Convert.ToInt32(temp[2]));


                    }
                    if (temp.Length > 1)
                    {
                        // Only code 2 selects Unity; any other number falls back to Google.
                        if (Convert.ToInt32(temp[1]) == 2)
                            Shared.AdManager.adPriority = Shared.AdManager.AdPriority.Unity;
                        else
                            Shared.AdManager.adPriority = Shared.AdManager.AdPriority.Google;

                    }
                    
                    if (temp.Length > 5)
                    {
                        screenManager.banner_ad_refresh_count = Convert.ToInt32(temp[5]);                    
                    }

                    // This is reached only when every field present has converted without error.
                    CheckForVersion = true;
                }
            }
            catch (Exception)
            {
                 return;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        void GetImageAndURL(string resultString)
        {
            if (resultString != null && resultString != "")
            {
                // Ad entries are separated by '~', and each entry is "imageUrl#clickUrl". Next(0,
                // n) excludes n, so every entry has an equal chance. An entry without '#' throws
                // on detail[1]; that happens outside this try and is caught in AfterRequest.
                string[] nameDetails = resultString.Split('~');
                string[] detail = nameDetails[MainPage.ran.Next(0, nameDetails.Length)].Split('#');
                clickURL = detail[1];
                try
                {
                    UrlAvailable = true;
                    WebClient client = new WebClient();
                    client.OpenReadCompleted +=
                        new OpenReadCompletedEventHandler(OnWebClientOpenReadCompleted);
                    client.OpenReadAsync(new Uri(detail[0]));
                }
                catch (Exception)
                {
                  
                }
            }
        }

        void OnWebClientOpenReadCompleted(object sender, OpenReadCompletedEventArgs args)
        {
            try
            {
                // Only an uncancelled, error-free download replaces adImage. Otherwise the
                // previous texture, or the blank fallback, stays in use.
                if (!args.Cancelled && args.Error == null)
                {
                    using (Stream stream = args.Result)
                        adImage = Texture2D.FromStream(screenManager.GraphicsDevice, stream);
                }
            }
            catch
            {

            }
        }
        public static byte[] GetDeviceUniqueID()
        {
            result = null;
            return result;
        }
        public string GetUserAgentStringCustom()
        {
            return UserAgent;
        }
        #endregion
    }
}
