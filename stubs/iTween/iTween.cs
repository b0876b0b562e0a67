// Stand-in for the iTween plug-in: tweens of position, scale and rotation run by a component on the tweened object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInBack,
        easeOutBounce,
    }

    private enum Kind { MoveTo, MoveBy, ScaleTo, RotateTo, RotateBy }

    private Kind mKind;
    private Hashtable mArgs;
    private bool mStarted;
    private bool mStopped;
    private float mDelay;
    private float mDuration;
    private float mElapsed;
    private bool mIsLocal;
    private bool mHasEase;
    private EaseType mEaseType;
    private Vector3 mFrom;
    private Vector3 mTo;
    private Vector3 mApplied;

    // Every tween not yet finished, for the one-of-a-sort rule.
    private static readonly List<iTween> running = new List<iTween>();

    /// <summary>
    /// Builds the argument table from key, value pairs; keys are kept in lower case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        if (args.Length % 2 != 0)
        {
            Debug.LogError("iTween.Hash: needs an even number of arguments");
        }
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// Moves to "position" (a Vector3 or a Transform) or to "x"/"y"/"z"; world space unless "islocal".
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.MoveTo);
    }

    /// <summary>
    /// Moves by "amount" or "x"/"y"/"z"; world axes unless "islocal".
    /// </summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.MoveBy);
    }

    /// <summary>
    /// Scales the local scale to "scale" (a Vector3 or a Transform) or to "x"/"y"/"z".
    /// </summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.ScaleTo);
    }

    /// <summary>
    /// Turns to the Euler angles "rotation" (a Vector3 or a Transform) or "x"/"y"/"z", the short
    /// way round; world space unless "islocal".
    /// </summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.RotateTo);
    }

    /// <summary>
    /// Turns about its own axes by "amount" or "x"/"y"/"z", counted in whole turns (1 = 360 degrees).
    /// </summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.RotateBy);
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        // Keys in any case: a table not built by Hash is lowered here.
        Hashtable lowered = new Hashtable();
        foreach (DictionaryEntry entry in args)
        {
            lowered[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
        }
        iTween tween = target.AddComponent<iTween>();
        running.Add(tween);
        tween.mKind = kind;
        tween.mArgs = lowered;
        tween.mDelay = lowered.ContainsKey("delay") ? ToFloat(lowered["delay"]) : 0f;
        tween.mIsLocal = lowered.ContainsKey("islocal") && (bool)lowered["islocal"];
        if (lowered.ContainsKey("easetype"))
        {
            tween.mHasEase = true;
            tween.mEaseType = ToEaseType(lowered["easetype"]);
        }
    }

    void Update()
    {
        if (mStopped || mArgs == null)
        {
            return;
        }
        if (!mStarted)
        {
            if (mDelay > 0f)
            {
                mDelay -= Time.deltaTime;
                if (mDelay > 0f)
                {
                    return;
                }
            }
            Begin();
        }
        mElapsed += Time.deltaTime;
        // A small tolerance so that a whole number of frames ends a tween on time.
        bool finished = mElapsed >= mDuration - 0.0001f;
        Apply(finished ? 1f : Ease(mElapsed / mDuration));
        if (finished)
        {
            Complete();
        }
    }

    void Begin()
    {
        mStarted = true;
        // A newer tween of the same sort replaces one already running on the object.
        running.RemoveAll(t => t == null);
        foreach (iTween other in running.ToArray())
        {
            if (other != this && other.gameObject == gameObject && other.mStarted && !other.mStopped && Sort(other.mKind) == Sort(mKind))
            {
                other.mStopped = true;
                running.Remove(other);
                Destroy(other);
            }
        }
        switch (mKind)
        {
            case Kind.MoveTo:
                mFrom = mIsLocal ? transform.localPosition : transform.position;
                mTo = Target(mFrom, "position", Kind.MoveTo);
                break;
            case Kind.MoveBy:
                mFrom = mIsLocal ? transform.localPosition : transform.position;
                mTo = mFrom + Amount();
                break;
            case Kind.ScaleTo:
                mFrom = transform.localScale;
                mTo = Target(mFrom, "scale", Kind.ScaleTo);
                break;
            case Kind.RotateTo:
                mFrom = mIsLocal ? transform.localEulerAngles : transform.eulerAngles;
                Vector3 goal = Target(mFrom, "rotation", Kind.RotateTo);
                mTo = mFrom + new Vector3(ShortAngle(mFrom.x, goal.x), ShortAngle(mFrom.y, goal.y), ShortAngle(mFrom.z, goal.z));
                break;
            case Kind.RotateBy:
                mFrom = Vector3.zero;
                mTo = Amount() * 360f;
                mApplied = Vector3.zero;
                break;
        }
        if (mArgs.ContainsKey("time"))
        {
            mDuration = ToFloat(mArgs["time"]);
        }
        else if (mArgs.ContainsKey("speed"))
        {
            float speed = ToFloat(mArgs["speed"]);
            mDuration = speed > 0f ? (mTo - mFrom).magnitude / speed : 0f;
        }
        else
        {
            mDuration = 1f;
        }
    }

    void Apply(float t)
    {
        Vector3 value = mFrom + (mTo - mFrom) * t;
        switch (mKind)
        {
            case Kind.MoveTo:
            case Kind.MoveBy:
                if (mIsLocal)
                    transform.localPosition = value;
                else
                    transform.position = value;
                break;
            case Kind.ScaleTo:
                transform.localScale = value;
                break;
            case Kind.RotateTo:
                if (mIsLocal)
                    transform.localEulerAngles = value;
                else
                    transform.eulerAngles = value;
                break;
            case Kind.RotateBy:
                transform.Rotate(value - mApplied);
                mApplied = value;
                break;
        }
    }

    void OnDestroy()
    {
        running.Remove(this);
    }

    void Complete()
    {
        mStopped = true;
        running.Remove(this);
        if (mArgs.ContainsKey("oncomplete"))
        {
            string method = mArgs["oncomplete"].ToString();
            GameObject receiver = mArgs.ContainsKey("oncompletetarget") ? (GameObject)mArgs["oncompletetarget"] : gameObject;
            if (receiver != null)
            {
                if (mArgs.ContainsKey("oncompleteparams"))
                    receiver.SendMessage(method, mArgs["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
                else
                    receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
            }
        }
        Destroy(this);
    }

    /// <summary>
    /// The end value from the main key (a Vector3 or a Transform), then "x"/"y"/"z" on top.
    /// </summary>
    Vector3 Target(Vector3 current, string key, Kind sort)
    {
        Vector3 result = current;
        if (mArgs.ContainsKey(key))
        {
            object value = mArgs[key];
            Transform t = value as Transform;
            if (t != null)
            {
                if (sort == Kind.ScaleTo)
                    result = t.localScale;
                else if (sort == Kind.RotateTo)
                    result = mIsLocal ? t.localEulerAngles : t.eulerAngles;
                else
                    result = mIsLocal ? t.localPosition : t.position;
            }
            else
            {
                result = (Vector3)value;
            }
        }
        if (mArgs.ContainsKey("x")) result.x = ToFloat(mArgs["x"]);
        if (mArgs.ContainsKey("y")) result.y = ToFloat(mArgs["y"]);
        if (mArgs.ContainsKey("z")) result.z = ToFloat(mArgs["z"]);
        return result;
    }

    Vector3 Amount()
    {
        Vector3 result = mArgs.ContainsKey("amount") ? (Vector3)mArgs["amount"] : Vector3.zero;
        if (mArgs.ContainsKey("x")) result.x = ToFloat(mArgs["x"]);
        if (mArgs.ContainsKey("y")) result.y = ToFloat(mArgs["y"]);
        if (mArgs.ContainsKey("z")) result.z = ToFloat(mArgs["z"]);
        return result;
    }

    float Ease(float t)
    {
        if (!mHasEase)
        {
            // No easetype given: a fast start easing out (exponential).
            return 1f - Mathf.Pow(2f, -10f * t);
        }
        switch (mEaseType)
        {
            case EaseType.easeInBack:
                const float s = 1.70158f;
                return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBounce:
                if (t < 1f / 2.75f)
                    return 7.5625f * t * t;
                if (t < 2f / 2.75f)
                {
                    t -= 1.5f / 2.75f;
                    return 7.5625f * t * t + 0.75f;
                }
                if (t < 2.5f / 2.75f)
                {
                    t -= 2.25f / 2.75f;
                    return 7.5625f * t * t + 0.9375f;
                }
                t -= 2.625f / 2.75f;
                return 7.5625f * t * t + 0.984375f;
            default:
                return t;
        }
    }

    /// <summary>
    /// Move, scale and rotate are the sorts; one tween of each sort runs on an object at a time.
    /// </summary>
    static int Sort(Kind k)
    {
        switch (k)
        {
            case Kind.MoveTo:
            case Kind.MoveBy:
                return 0;
            case Kind.ScaleTo:
                return 1;
            default:
                return 2;
        }
    }

    /// <summary>
    /// Signed turn from one angle to another, -180..180 degrees.
    /// </summary>
    static float ShortAngle(float fromAngle, float toAngle)
    {
        float d = (toAngle - fromAngle) % 360f;
        if (d > 180f) d -= 360f;
        if (d < -180f) d += 360f;
        return d;
    }

    static float ToFloat(object value)
    {
        return Convert.ToSingle(value);
    }

    static EaseType ToEaseType(object value)
    {
        if (value is EaseType)
        {
            return (EaseType)value;
        }
        return (EaseType)Enum.Parse(typeof(EaseType), value.ToString(), true);
    }
}
