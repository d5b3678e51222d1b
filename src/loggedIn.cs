/*
 * Shows the logged-in player's Facebook profile and AWSManager user data, and builds scrollable
 * lists from template entries. Start fills named Text and Image objects once per scene load.
 * SetScore, share and invite reload LoggedInScene after calling the managers, and the reload runs
 * Start again to show the new values. The two render methods each clear a container found by name,
 * then clone a template entry into it for each item.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class loggedIn : MonoBehaviour {

    void Start () {

         
        // Leaves every label at its scene default when there is no login or no profile; the
        // lookups below would otherwise dereference a null profile.
        if (!FBManager.Instance.IsLoggedIn || FBManager.Instance.FBProfile == null)
        {
            return;
        }

        GameObject.Find("fbName").GetComponent<Text>().text = "Name: " + FBManager.Instance.FBProfile.Name;
        GameObject.Find("fbId").GetComponent<Text>().text = "Id: " + FBManager.Instance.FBProfile.Id;
        GameObject.Find("fbEmail").GetComponent<Text>().text = "Email: " + FBManager.Instance.FBProfile.Email;
        GameObject.Find("fbAvatar").GetComponent<Image>().sprite = FBManager.Instance.FBProfile.Avatar;
        GameObject.Find("fbApplink").GetComponent<Text>().text = FBManager.Instance.AppLinkUrl;
        GameObject.Find("fbPermissions").GetComponent<Text>().text = "Permissions: " + FBManager.Instance.FBProfile.Permissions;
        // Counts the whole friends list, including any entry with the player's own id, unlike
        // RenderConsumables, which filters that entry out.
        GameObject.Find("fbLeaderCount").GetComponent<Text>().text = "Leadeboard: " + FBManager.Instance.FBProfile.Friends.Count.ToString();

       
        GameObject.Find("fbScore").GetComponent<Text>().text = "Score: " + FBManager.Instance.FBProfile.Score;

        GameObject.Find("awsShares").GetComponent<Text>().text = "Shares: " + AWSManager.Instance.UserInfo.Shares;
        GameObject.Find("awsInvites").GetComponent<Text>().text = "Invites: " + AWSManager.Instance.UserInfo.Invites;
        GameObject.Find("awsCoins").GetComponent<Text>().text = "Coins: " + AWSManager.Instance.UserInfo.Coins;
        GameObject.Find("awsScore").GetComponent<Text>().text = "Score: " + AWSManager.Instance.UserInfo.Score;

        GameObject.Find("awsInvitesDayCount").GetComponent<Text>().text = "Daily: " + AWSManager.Instance.UserInfo.InviteDailyCount;
        GameObject.Find("awsSharesDayCount").GetComponent<Text>().text = "Daily: " + AWSManager.Instance.UserInfo.ShareDailyCount;
        GameObject.Find("awsInvitesDate").GetComponent<Text>().text = "LastDate: " + AWSManager.Instance.UserInfo.LastInviteDate;
        GameObject.Find("awsSharesDate").GetComponent<Text>().text = "LastDate: " + AWSManager.Instance.UserInfo.LastShareDate;

        GameObject.Find("awsProgress").GetComponent<Text>().text = "Progress: " + AWSManager.Instance.UserInfo.Progress;
        GameObject.Find("awsPlayCount").GetComponent<Text>().text = "PlayCount: " + AWSManager.Instance.UserInfo.PlayCount;
    }

    public void RenderConsumablesToBuy(List<AWSManager.Consumable> Consumables)
    {
        // Old rows are removed before rebuilding so that repeated calls do not stack entries;
        // Destroy takes effect at the end of the frame.
        foreach (Transform child in GameObject.Find("ConsumablesToBuyScrollContain").transform)
        {
            Destroy(child.gameObject);
        }

        // Create containers
        foreach (AWSManager.Consumable item in Consumables)
        {            
            // The template is found by name, so it must be an active object in the scene. Each
            // clone is parented under the container and reset to unit scale, because setting
            // transform.parent keeps the world scale.
            GameObject NewObj = Instantiate(GameObject.Find("ConsumablesToBuyScoreEntry")) as GameObject;
            NewObj.transform.parent = GameObject.Find("ConsumablesToBuyScrollContain").transform;
            NewObj.transform.localScale = Vector3.one;

            Transform spPlayerName = NewObj.transform.Find("ConsumableName");
            Transform spPlayerValue = NewObj.transform.Find("ConsumableCoast");

            Text title = spPlayerName.GetComponent<Text>();
            Text score = spPlayerValue.GetComponent<Text>();

            title.text = item.Name;
            score.text = item.Value.ToString();


            Transform spPlayerPic = NewObj.transform.Find("ConsumablePic");

            Image pic = spPlayerPic.GetComponent<Image>();
        }
    }

    public void GoToScene(string scene)
    {
        // Loads asynchronously, so the current scene stays until the load completes.
        SceneManager.LoadSceneAsync(scene);
    }

    public void SetScore()
    {
        // Random.Range with ints excludes the maximum, so the score is 1 to 999.
        AWSManager.Instance.SetScore(UnityEngine.Random.Range(1, 1000));
        SceneManager.LoadSceneAsync("LoggedInScene");
    }

    public void share()
    {
        FBManager.Instance.FBShare();
        SceneManager.LoadSceneAsync("LoggedInScene");
    }

    public void invite()
    {
        FBManager.Instance.FBInvite();
        SceneManager.LoadSceneAsync("LoggedInScene");
    }

    public void Sync()
    {
        AWSManager.Instance.SyncData();
    }

    public void listFriends()
    {
        RenderConsumables(FBManager.Instance.FBProfile.Friends, "Friends");
    }

    public void RenderConsumables(List<FBManager.Datum> friends = null, string GroupList = "Friends")
    {
        try
        {
            // A null or empty list logs and returns before the container is cleared, so the
            // previous rows stay visible.
            if (friends == null)
            {
                Debug.Log("sem amigos");
                return;
            }

            if (friends.Count == 0)
            {
                Debug.Log("sem amigos");
                return;
            }

            // GroupList picks the objects: with "Friends", the container is FriendsScrollContain
            // and the template is FriendsScoreEntry.
            foreach (Transform child in GameObject.Find(GroupList + "ScrollContain").transform)
            {
                Destroy(child.gameObject);
            }

            // Create containers
            int count = 0;

            // The player's own id is dropped so that only other people are listed.
            var filterfriends = new List<FBManager.Datum>();
            foreach (var item in friends)
            {
                if (item.id != FBManager.Instance.FBProfile.Id)
                    filterfriends.Add(item);
            }
            

            foreach (var item in filterfriends)
            {
                GameObject NewObj = Instantiate(GameObject.Find(GroupList + "ScoreEntry")) as GameObject;
                // Suffixing the running count keeps clone names distinct; for example, the third
                // clone becomes FriendsScoreEntry(Clone)2.
                NewObj.name =  NewObj.name + count.ToString();
                NewObj.transform.SetParent(GameObject.Find(GroupList + "ScrollContain").transform);
                NewObj.transform.localScale = Vector3.one;

                Transform spPlayerName = NewObj.transform.Find("FriendName");
                Transform spPlayerValue = NewObj.transform.Find("FriendID");

                Text title = spPlayerName.GetComponent<Text>();
                Text score = spPlayerValue.GetComponent<Text>();


                title.text = item.name;
                score.text = item.id;


                Button tmpButton = NewObj.GetComponent<Button>();

                tmpButton.onClick.AddListener(() => {
                });

                count++;
            }

        }
        catch (System.Exception ex)
        {
            // Any failure, such as a template missing its FriendName or FriendID child, is logged
            // with the group prefix and stops the loop, leaving the rows built so far.
            Debug.LogError(GroupList + ": " + ex.Message);
        }
    }
}
