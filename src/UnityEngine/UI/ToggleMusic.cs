/*
 * Binds a UI toggle to the "background" preference and to the audio source held by AdManager.
 * Awake restores the saved state before registering the handler. The toggle's target graphic shows
 * only while the toggle is off.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [ExecuteInEditMode]
    public class ToggleMusic : MonoBehaviour
    {
        private Toggle _toggle;
        private Toggle toggle
        {
            get { return _toggle ?? (_toggle = GetComponent<Toggle>()); }
        }

        void Awake()
        {
            if (PlayerPrefs.GetInt("background") == 1)
            {
                toggle.isOn = true;
            }
            else
            {
                toggle.isOn = false;
            }

            // Registered after isOn is set, so restoring the saved state does not reach this
            // handler.
            toggle.onValueChanged.AddListener(OnTargetToggleValueChanged);
        }

        void OnEnable()
        {
            toggle.targetGraphic.enabled = !toggle.isOn;
        }

        void OnTargetToggleValueChanged(bool on)
        {
            toggle.targetGraphic.enabled = !on;

            if (on)
            {
                PlayerPrefs.SetInt("background", 1);
                // Play runs only when the source is silent, so turning the toggle on does not
                // restart a playing track.
                if (!AdManager.Instance.getAudioSource().isPlaying)
                    AdManager.Instance.getAudioSource().Play();
            }
            else
            {
                PlayerPrefs.SetInt("background", 0);
                AdManager.Instance.getAudioSource().Stop();
            }
        }
    }

}
