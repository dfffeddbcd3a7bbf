/*
 * Lets the player drag this object around the screen with the mouse or one finger, moving it each
 * frame by how far the pointer moved in world space and keeping it inside a fixed box. Nothing
 * happens until IsCanControl is set to true, and setting it to false also ends any drag. When
 * PlayerController reports UltimateState, the move is smoothed with Lerp instead of jumping. While
 * a guide is showing, the first drag hides the move guide and then starts the game.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMoveController : MonoBehaviour {

    /// <summary>
    /// Write-only; false also clears bMove so an old drag does not resume when control returns.
    /// </summary>
    public bool IsCanControl
    {
        set
        {
            isCanControl = value;
            if (!isCanControl)
            {
                bMove = false;                
            }
        }
    }

    void Awake()
    {
        // The most recently woken instance is the one other scripts reach.
        Instance = this;
    }

    public static PlayerMoveController Instance = null;
    public bool isGuideing;
    private bool isGuideTime;
    private Vector3 mouseToPlayer= Vector3.zero;
    private Vector3 preMousePos = Vector3.zero;
    private Vector3 curMousePos=Vector3.zero;
    public float smooth=200;
    private float moveSpeed = 5;
    Camera mainCamera;
    private bool bMove;
    Transform selfTransform;
    private int countTouch;
    private bool isCanControl = false;

    // Use this for initialization
    void Start()
    {
        selfTransform = transform;
        mainCamera = Camera.main;
    }
    void Update () {

        if (!isCanControl) return;
        if (Input.GetMouseButtonUp(0))//鼠标抬起。方便鼠标拖动 其他控制器操作
        {
            bMove = false;
            curMousePos = Input.mousePosition;
            // For a camera looking down +z, this depth puts the world point on the z = 0 plane.
            curMousePos.z = -mainCamera.transform.position.z;
            curMousePos = mainCamera.ScreenToWorldPoint(curMousePos);
            preMousePos = curMousePos;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            // A press made with two or more fingers does not start a drag.
            if (Input.touchCount > 1)
                return;
            bMove = true;
            preMousePos = Input.mousePosition;
            preMousePos.z = -mainCamera.transform.position.z;
            preMousePos = mainCamera.ScreenToWorldPoint(preMousePos);

        }
        if (bMove)
        {
            if (Input.touchCount > 1)
                return;           
            if (Input.touchSupported && Input.touchCount > 0)
            {
                // On touch devices, frames with a still finger are skipped so preMousePos is
                // not advanced.
                if (Input.GetTouch(0).phase!=TouchPhase.Moved)
                {
                    return;
                }
            }
            
            curMousePos = Input.mousePosition;
            curMousePos.z = -mainCamera.transform.position.z;
            curMousePos = mainCamera.ScreenToWorldPoint(curMousePos);



            // Example: object at x 1, pointer moves from world x 0 to x 3, target x 4 is clamped
            // to 3.
            var target = LimitPlayerInView(selfTransform.position + curMousePos - preMousePos);
            if (PlayerController.Instance.UltimateState)
            {
                // Lerp clamps t to 1, so at 60 fps (200 × 0.0167 ≈ 3.3) the object reaches the
                // target at once.
                selfTransform.position =Vector3.Lerp(selfTransform.position, target, smooth* Time.deltaTime);
            }
            else
            {
                selfTransform.position = target;
            }
            preMousePos = curMousePos;

            if (isGuideing && !isGuideTime)
            {
                // isGuideTime is never reset, so the guide sequence runs only once.
                StartCoroutine("DelayGuide");
            }            
        }
	}
    private IEnumerator DelayGuide()
    {
        isGuideTime = true;
        yield return new WaitForSeconds(1f);
        UIGuideControllor.Instance.Hide(UIGuideType.GamePlayerMoveGuide);
        yield return new WaitForSeconds(.5f);        
        GameController.Instance.StartGame();
    }
    /// <summary>
    /// 限制玩家在屏幕内
    /// </summary>
    /// <returns></returns>
    private Vector3 LimitPlayerInView(Vector3 spacePos)
    {
        var limitPos = spacePos;
        // The box is x from -3 to 3 and y from -6 to 3.5.
        if (limitPos.x>3)
        {
            limitPos.x = 3;
        }
        else if (limitPos.x < -3)
        {
            limitPos.x = -3;
        }
        if (limitPos.y < -6)
        {
            limitPos.y = -6;                   
        }
        else if (limitPos.y > 3.5f)
        {
            limitPos.y = 3.5f;      
        }
        return limitPos;
    }
}
