// What the battle prompts' animation did in the scene: a prompt hides itself a moment after it shows.
using UnityEngine;

namespace Host
{
    public class PromptHide : MonoBehaviour
    {
        public float seconds = 2f;
        float shown;

        void OnEnable() { shown = 0f; }

        void Update()
        {
            shown += Time.deltaTime;
            if (shown >= seconds) gameObject.SetActive(false);
        }
    }
}
