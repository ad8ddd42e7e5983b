// Stand-in for a social sign-in service: signs in a made-up player after a short delay and hands over the player, the friends and their head pictures (no network).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A player of the social service.</summary>
public class SocialUser
{
    public string Id;
    public string Name;
    public int Score;
    /// <summary>Null until the pictures arrive.</summary>
    public Texture2D Picture;
}

public class SocialSignIn : MonoBehaviour
{
    public delegate void UsersCallback(SocialUser me, List<SocialUser> friends);
    public delegate void PictureCallback(SocialUser user);

    /// <summary>Seconds until the players arrive, and again until the pictures arrive.</summary>
    public static float Delay = 1f;

    UsersCallback mOnUsers;
    PictureCallback mOnPicture;

    /// <summary>Signs in: onUsers gets me and my friends, then onPicture gets each of us with a picture.</summary>
    public static void Login(UsersCallback onUsers, PictureCallback onPicture)
    {
        SocialSignIn signIn = new GameObject("SocialSignIn").AddComponent<SocialSignIn>();
        signIn.mOnUsers = onUsers;
        signIn.mOnPicture = onPicture;
        signIn.StartCoroutine(signIn.Run());
    }

    IEnumerator Run()
    {
        yield return new WaitForSeconds(Delay);
        SocialUser me = User("100", "Mia", 9);
        List<SocialUser> friends = new List<SocialUser> { User("101", "Leo", 4), User("102", "Ann", 15), User("103", "Bob", 1) };
        mOnUsers(me, friends);
        yield return new WaitForSeconds(Delay);
        List<SocialUser> all = new List<SocialUser>(friends);
        all.Insert(0, me);
        foreach (SocialUser user in all)
        {
            user.Picture = new Texture2D(50, 50);
            user.Picture.name = "head_" + user.Id;
            mOnPicture(user);
        }
        Destroy(gameObject);
    }

    static SocialUser User(string id, string name, int score)
    {
        SocialUser user = new SocialUser();
        user.Id = id;
        user.Name = name;
        user.Score = score;
        return user;
    }
}
