/*
 * Drives the main camera rig for the level and reaches it through a static Instance set in Awake.
 * Each frame, Update eases the rig either toward the current feature target or toward one of two
 * angle presets chosen by Global.Instance.cameraAngle. It can also add a brief projection shake.
 * ShowMove and Move move the camera along z toward a target transform. When the camera arrives,
 * InitGameGUI opens either the talk window or the game GUI with its task panel.
 */
using UnityEngine;


public class CameraManager : MonoBehaviour
{

    /// <summary>
    /// This rig is eased every frame. myTransform, this object itself, is the one that ShowMove,
    /// Move and CameraAngleCut move directly.
    /// </summary>
    public Transform rotataTransform;
    Transform myTransform;
    Transform target;
    bool showMove = false;
    float showSpeed = 5F;
    float speed = 15F;
    bool targetMove = false;
    Vector3 direction = Vector3.zero;
    Matrix4x4 originalProjection;
    bool shake;
    float shakeTime;

    private static CameraManager instance;
    Quaternion cameraAngle01;
    Quaternion cameraAngle02;
    Vector3 cameraPoint01;
    Vector3 cameraPoint02;
    GameObject hero;
    void Awake()
    {
        myTransform = transform;
        instance = this;
        cameraAngle01 = Quaternion.Euler(new Vector3(80, 0, 0));
        cameraAngle02 = Quaternion.Euler(new Vector3(67, 0, 0));
        cameraPoint01 = new Vector3(0, 20, 0);
        cameraPoint02 = new Vector3(0, 14, 0);
        Global.Instance.cameraAngle = EnumData.CameraAngle.angle01;
        hero = GameObject.FindGameObjectWithTag("Hero");
    }

	void Start ()
    {
        // The unshaken projection is saved once here. Each shake frame builds its offset from this
        // copy, so offsets do not build up from frame to frame.
        originalProjection = Camera.main.camera.projectionMatrix;
        shake = false;
        shakeTime = 0;
    }
	
	// Update is called once per frame
	void Update () 
    {
        // A non-null Feature overrides the angle presets and pulls the rig to height 10 above the
        // feature's x and z.
        if(Global.Instance.Feature != null)
        {
            rotataTransform.position = Vector3.Slerp(rotataTransform.position, new Vector3(Global.Instance.Feature.transform.position.x, 10, Global.Instance.Feature.transform.position.z), 0.5f);
            
        }
        else
        {
            switch (Global.Instance.cameraAngle)
            {
                case EnumData.CameraAngle.angle01:
                    // A factor of 0.5 per frame closes half the remaining gap each frame, so the
                    // speed depends on frame rate. For the two presets on the same axis, local y
                    // goes from 20 toward 14 as 17, then 15.5, then 14.75.
                    rotataTransform.localPosition = Vector3.Slerp(rotataTransform.localPosition, cameraPoint01, 0.5F);
                    rotataTransform.localRotation = Quaternion.Slerp(rotataTransform.localRotation, cameraAngle01, 0.5f);
                    break;
                case EnumData.CameraAngle.angle02:
                    rotataTransform.localPosition = Vector3.Slerp(rotataTransform.localPosition, cameraPoint02, 0.5F);
                    rotataTransform.localRotation = Quaternion.Slerp(rotataTransform.localRotation, cameraAngle02, 0.5f);
                    break;
            }
        }
        if (shake)
        {
            shakeTime = shakeTime + Time.deltaTime;
            Matrix4x4 mat = originalProjection;
            // This offsets one entry of the projection matrix, which skews the view sideways. With
            // deltaTime near 0.016 the shift is about sin(0.08) * 0.1, roughly 0.008.
            mat.m02 += Mathf.Sin(Time.deltaTime * 5) * 0.1f;
            Camera.main.camera.projectionMatrix = mat;
            // The shake lasts just over 0.05 seconds, about four frames at 60 fps.
            // ResetProjectionMatrix then hands the projection back to Unity.
            if (shakeTime > 0.05f)
            {
                shake = false;
                shakeTime = 0;
                Camera.main.camera.ResetProjectionMatrix();
            }          
        }          
        if (showMove)
        {
            // The intro pass moves back from z 5.5 at 5 units per second and stops once z reaches
            // -10.
            myTransform.Translate(direction * showSpeed * Time.deltaTime);
            if (myTransform.position.z <= -10)
            {
                showMove = false;
                // From z -10, the camera turns toward the target and hands over to the faster
                // targetMove phase. If the target is exactly at the current z, the GUI opens at
                // once.
                if (myTransform.position.z < target.position.z)
                {
                    direction = Vector3.forward;
                    targetMove = true; //移动到目标下方
                }
                else if (myTransform.position.z > target.position.z)
                {
                    direction = Vector3.back;
                    targetMove = true; //移动到目标上方
                }
                else
                {
                    //目标在战机下方
                    InitGameGUI();
                }
            }
        }
        if (targetMove)
        {
            myTransform.Translate(direction * speed * Time.deltaTime);
            if (direction == Vector3.forward)
            {
                // The camera stops once it passes the target, not when it lands on it, and then
                // snaps to the target z so any overshoot from a long frame is removed.
                if (myTransform.position.z > target.position.z)
                {
                    myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, target.position.z);
                    targetMove = false;
                    InitGameGUI();
                }
            }
            else if (direction == Vector3.back)
            {
                if (myTransform.position.z < target.position.z)
                {
                    myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, target.position.z);
                    targetMove = false;
                    InitGameGUI();
                }

            }
        }


    }

    private void InitGameGUI()
    {
        // The GUI opens only if the game has not started and the pause screen is hidden. The talk
        // window is shown instead when the selected level is the highest unlocked one.
        if(!Global.Instance.GameingA && !UIManager.Instance.pauseGUI.activeSelf)
        {
            if (Global.Instance.UnLockLevel == Global.Instance.CurCheckedLevel)
            {
                UIManager.Instance.talkWindow.SetActive(true);

            }
            else
            {
                UIManager.Instance.gameGUI.SetActive(true);
                UIGameTask.Instance.gameObject.SetActive(true);
                UIGameTask.Instance.Init();
            }
            
        }
    }
    void CameraAngleCut()
    {
        if (hero == null)
        {
            hero = GameObject.FindGameObjectWithTag("Hero");
            if (hero == null)
            {
                return;
            }
        }
        if (Global.Instance.cameraAngle == EnumData.CameraAngle.angle01)
        {
            Global.Instance.cameraAngle = EnumData.CameraAngle.angle02;
            // When switching to the closer preset, the camera follows the hero's x but is held
            // within -3 to 3. For example, a hero at x -5 puts the camera at -3.
            if (Mathf.Abs(hero.transform.position.x) < 3)
            {
                myTransform.position = new Vector3(hero.transform.position.x, myTransform.position.y, myTransform.position.z);
            }
            else if (hero.transform.position.x < 0)
            {
                myTransform.position = new Vector3(-3, myTransform.position.y, myTransform.position.z);
            }
            else
            {
                myTransform.position = new Vector3(3, myTransform.position.y, myTransform.position.z);
            }
        }
        else
        {
            Global.Instance.cameraAngle = EnumData.CameraAngle.angle01;
            // Going back to the wide preset always recenters x at 0.
            myTransform.position = new Vector3(0, myTransform.position.y, myTransform.position.z);
        }
    }

    public void Move(Transform _target)
    {
        target = _target;
        #region 移动的方向
        // If the z values are equal, direction keeps whatever value it had before.
        if (myTransform.position.z > _target.position.z)
        {
            direction = Vector3.back;//下
        }
        else if (myTransform.position.z < _target.position.z)
        {
            direction = Vector3.forward;//上
        }
        #endregion

        targetMove = true;
    }

    public void ShowMove(Transform _target)
    {
        target = _target;
        // ShowMove always starts from this fixed point and moves back, whatever the target's
        // position.
        myTransform.position = new Vector3(0, 0, 5.5F);
        direction = Vector3.back;//下
        showMove = true;
    }
    public static CameraManager Instance
    {
        get
        {
            return instance;
        }
    }
    public void ShakeScreen()
    {
        shake = true;
    }
}
