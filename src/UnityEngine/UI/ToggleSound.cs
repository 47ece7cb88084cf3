/*
 * Binds a UI toggle to the "sound" preference, storing 1 for on and 0 for off. A missing key reads
 * as 0, so the toggle starts off. The target graphic shows only while the toggle is off.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [ExecuteInEditMode]
    public class ToggleSound : MonoBehaviour
    {
        private Toggle _toggle;
        private Toggle toggle
        {
            get { return _toggle ?? (_toggle = GetComponent<Toggle>()); }
        }

        void Awake()
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                toggle.isOn = true;
            }
            else {
                toggle.isOn = false;
            }

            // Added after isOn is restored, so the restore does not call the handler.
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
                PlayerPrefs.SetInt("sound", 1);
            }
            else
            {
                PlayerPrefs.SetInt("sound", 0);
            }
        }
    }

}
