/*
 * Orders FaceBookUserInfo entries by HighScore, highest first, by comparing y's score against x's.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class FaceBookUserCom : IComparer<FaceBookUserInfo>
{



    public int Compare(FaceBookUserInfo x, FaceBookUserInfo y)
    {
        return y.HighScore.CompareTo( x.HighScore);
    }
}
