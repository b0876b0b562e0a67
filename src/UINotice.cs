/*
 * Finds the UITextList on the child named "Chat Area" in Awake and exposes it as noticeLabel.
 */
using UnityEngine;

public class UINotice : MonoBehaviour
{
    private Transform mTransform;
    [HideInInspector]
    public UITextList noticeLabel = null;
   
    void Awake()
    {
        mTransform = transform;
        noticeLabel = mTransform.FindChild("Chat Area").GetComponent<UITextList>();
    }
}
