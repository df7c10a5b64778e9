// Stand-in for the Facebook SDK (Facebook.Unity): no sign-in or network here, so a share says what
// it would post.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void Init()
        {
            Debug.Log("(Facebook SDK started)");
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, Action callback)
        {
            Debug.Log("(would share on Facebook: " + contentTitle + ", \"" + contentDescription + "\", " + contentURL + ")");
            if (callback != null) callback();
        }
    }
}
