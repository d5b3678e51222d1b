/*
 * Drives Facebook login for the scene and hands the result on to the shared managers. Awake stores
 * the singleton and starts SDK init. FBLogin starts the read-permission login. On success,
 * AuthCallBack stores the token and permissions in FBManager, requests user data and starts
 * WaitForFBUserData. That coroutine polls until FBManager reports user data, then passes the
 * Facebook token and id to AWSManager and chains WaitForCognitoSync, which waits for any
 * consumables sync to finish. The "Loading" image is shown while login runs and hidden in each
 * callback branch.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ServiceInit : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the last ServiceInit to wake is the one stored.
    /// </summary>
    public static ServiceInit instance;
    public GameObject DialogImage;
    public GameObject DialogDebug;
    public GameObject GUpdate;

    	void Start () {

    	}

   void Awake()
    {
        instance = this;
        FBManager.Instance.InitFB();
    }

    public void Play()
    {
        DialogImage.SetActive(true);
    }


    /// <summary>
    /// Logs out first when FBManager's flag says not logged in, so an SDK session left from before
    /// is dropped ahead of a fresh login; when the flag is already true, nothing else happens.
    /// </summary>
    public void FBLogin()
    {
        if (!FBManager.Instance.IsLoggedIn)
        {
            FB.LogOut();
        }

        Debug.Log("Connecting to Facebook...");
        if (!FBManager.Instance.IsLoggedIn)
        {
            GameObject.Find("Loading").GetComponent<Image>().enabled = true;
            FB.LogInWithReadPermissions(new List<string>()
            {
                "public_profile",
                "email",
                "user_friends",
            }, AuthCallBack);
        }
    }

    public void FBLogOut()
    {
        FB.LogOut();
        FBManager.Instance.IsLoggedIn = false;
        Debug.Log("Logged Out Success!");
    }

    private void AuthCallBack(ILoginResult result)
    {
        try
        {
            Debug.Log("FB.Login completed");
            // Any error, or an SDK that still reports no login, is handled first and only hides
            // the spinner, so the cancelled and success branches run only on a login without
            // errors.
            if (result.Error != null || !FB.IsLoggedIn)
            {
                Debug.Log(result.Error);
                GameObject.Find("Loading").GetComponent<Image>().enabled = false;
            }
            else if (result.Cancelled)
            {
                Debug.Log("FB.Login Cancelled...");
                GameObject.Find("Loading").GetComponent<Image>().enabled = false;
            }
            else if (result.RawResult != string.Empty)
            {
                FB.Mobile.RefreshCurrentAccessToken(
                    (IAccessTokenRefreshResult rst) => {
                        Debug.Log(rst.AccessToken.ExpirationTime.ToString());
                    });
                Debug.Log("FB is logged in");
                FBManager.Instance.FBProfile.Token = result.AccessToken.TokenString;
                FBManager.Instance.FBProfile.Permissions = Facebook.Unity.Utilities.ToCommaSeparateList(result.AccessToken.Permissions);

                FBManager.Instance.IsLoggedIn = true;


                if(Application.loadedLevelName == "demo")
                {
                    GameObject.Find("FBBtn").GetComponent<Button>().interactable = false;
                }

                // The profile id is not read here; the coroutine waits for FBManager's FbUserdata
                // flag before using it.
                FBManager.Instance.GetUserData();              
                StartCoroutine(WaitForFBUserData());


                CryptoPlayerPrefs.SetInt("UnlockedSkinFacebook", 1);
                GameObject.Find("Loading").GetComponent<Image>().enabled = false;
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("FB.Login: " + ex.Message);
        }
    }

    public IEnumerator WaitForFBUserData()
    {
        while (!FBManager.Instance.FbUserdata)
            yield return null;

        // The OneSignal tag is sent only when the stored id differs, for example on a first login
        // or a different account.
        if (AWSManager.Instance.UserInfo.FBId != FBManager.Instance.FBProfile.Id)
        {
            OneSignal.SendTag("FBID", FBManager.Instance.FBProfile.Id);
        }


        AWSManager.Instance.Credentials.AddLogin("graph.facebook.com", FBManager.Instance.FBProfile.Token);
        AWSManager.Instance.UserInfo.FBId = FBManager.Instance.FBProfile.Id;
        StartCoroutine(WaitForCognitoSync());
    }

    public IEnumerator WaitForCognitoSync()
    {
        while (!FBManager.Instance.FbUserdata)
            yield return null;

        if(AWSManager.Instance.AppHasConsumables)
            while (AWSManager.Instance.AWSSyncingConsumables)
                yield return null;
    }

}
