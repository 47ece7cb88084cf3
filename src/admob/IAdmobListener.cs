/*
 * Callback contract for ad events: ad type, event name and a parameter string.
 */
using UnityEngine;

namespace admob
{
    interface IAdmobListener
    {
        void onAdmobEvent(string adtype, string eventName, string paramString);
    }
}
