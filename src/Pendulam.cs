/*
 * Rotates the assigned object around Direction by RotationValue over Duration, starting Delay
 * seconds after Start. The local flag picks LocalRotation, which uses rotateAroundLocal, or
 * GlobalRotation, which uses rotateAround. Both build the same eased tween and then apply the loop
 * mode chosen by setLoopType. ContainerManager turns these components on, and Unity runs Start on
 * their first enable.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Pendulam : MonoBehaviour
{
    
    MethodInfo[] LoopMethods;
    public enum  LoopType 
    {
        Clamp,
        Count,
        Once,
        PingPong,
        LoopType,
    }
    [SerializeField] GameObject avatarRotate;
    public LoopType setLoopType = LoopType.Once;
    public bool local;      
    
    [SerializeField]
    private float RotationValue = 60.0f;
    [SerializeField]
    private float Duration = 5.0f;
    [SerializeField]
    private Vector3 Direction = new Vector3(0.0f, 0.0f, 1.0f);

    [SerializeField]
    private LeanTweenType TweenType = LeanTweenType.easeInCubic;
    [SerializeField]
    private LeanTweenType RotationLoopType = LeanTweenType.easeInCubic;

    public float Delay = 0.01f;
    // Start is called before the first frame update
    void Start()
    {

        // The five slots follow the LoopType order: Clamp, Count, Once, PingPong, LoopType.
        LoopMethods = new MethodInfo[5];
        LoopMethods[0] = typeof(LTDescr).GetMethod("SetLoopClamp");
        LoopMethods[1] = typeof(LTDescr).GetMethod("SetLoopCount");
        LoopMethods[2] = typeof(LTDescr).GetMethod("SetLoopOnce");
        LoopMethods[3] = typeof(LTDescr).GetMethod("SetLoopPingPong");
        LoopMethods[4] = typeof(LTDescr).GetMethod("SetLoopType");
        
        // Invoke calls by method name after Delay seconds, so the strings must match the methods
        // below.
        if(local)
        {
            Invoke("LocalRotation", Delay);

        }else
        {
            Invoke("GlobalRotation", Delay);
        }
        
    }

    void LocalRotation()
    {
          // Each LoopType value has its own branch. Clamp restarts the rotation from its start on
          // every cycle.
          if(setLoopType == LoopType.Clamp)
        {
             LeanTween.rotateAroundLocal (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopClamp();
            
        }else if(setLoopType == LoopType.Count)
        {
            // Count with 1 makes a single pass.
            LeanTween.rotateAroundLocal (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopCount(1);
            
        }else if(setLoopType == LoopType.Once)
        {
            LeanTween.rotateAroundLocal (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopOnce();
            
        }else if(setLoopType == LoopType.PingPong)
        {
            // PingPong rotates forward and then back, repeating.
            LeanTween.rotateAroundLocal (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopPingPong();
            
        }else if(setLoopType == LoopType.LoopType)
        {
            // The LoopType case hands the LeanTweenType in RotationLoopType to setLoopType, rather
            // than a fixed mode.
            LeanTween.rotateAroundLocal (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopType(RotationLoopType);
            
        }
      
        
    }
    /// <summary>
    /// Mirrors LocalRotation branch for branch, but calls rotateAround instead of
    /// rotateAroundLocal.
    /// </summary>
    void GlobalRotation()
    {
        if(setLoopType == LoopType.Clamp)
        {
            LeanTween.rotateAround (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopClamp();
            
        }else if(setLoopType == LoopType.Count)
        {
            LeanTween.rotateAround (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopCount(1);
            
        }else if(setLoopType == LoopType.Once)
        {
            LeanTween.rotateAround (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopOnce();
            
        }else if(setLoopType == LoopType.PingPong)
        {
            LeanTween.rotateAround (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopPingPong();
            
        }else if(setLoopType == LoopType.LoopType)
        {
            LeanTween.rotateAround (avatarRotate, Direction, RotationValue, Duration).setEase (TweenType).setLoopType(RotationLoopType);
            
        }
    }
    
}
