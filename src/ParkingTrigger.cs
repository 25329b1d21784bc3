/*
 * A trigger volume that scores how closely the player's car is parked at its centre and signals
 * level completion. Entering records the car and its distance at entry, and shows the accuracy
 * display. While the car stays inside, its distance is turned into a score that is pushed to
 * ParkingAcurate.manager on each physics step. Once the car is nearly stopped and close enough,
 * the static parked flag latches and LounchLevelCompleteScreen runs Delay seconds later, calling
 * GamePlay.LevelComplete. Exiting hides the display.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour
{
    public enum ParkingLevel { Easy, Medium, Hard}

    public enum ParkingType { rayCastParking, triggerParking, oneTimeTriggerParking }
     public ParkingLevel _parkingLevel;
    public ParkingType _parkingType = ParkingType.triggerParking;

    public static bool Isouter_topCollider = false;
    public static bool Isouter_ButtomCollider = false;
    public static bool Isouter_LeftCollider = false;
    public static bool Isouter_RightCollider = false;

    public GameObject PlayerCar;
    public static bool parked;
    private bool IsinnerCollider;
    private GamePlay parking;
    public GameObject planeGroundCollider;

    private bool parkingDifficultyMode;
    
    private bool LevelCompleted;

    public float Delay = 3f;

    private float playerSpeed; 

    private float minDistance = 1f;
    private float minDot = 0.8f;
    void Start()
    {
        // Static fields keep their values across scene loads, so they are reset here.
        Isouter_topCollider = false;
        Isouter_ButtomCollider = false;
        Isouter_LeftCollider = false;
        Isouter_RightCollider = false;
        IsinnerCollider = false;
        parking = (GamePlay) FindObjectOfType(typeof(GamePlay));
        parked = false;

    }

    void FixedUpdate()
    {
    }
    public void OnTriggerEnter(Collider other)
    {
        // The root object's tag is checked, so a hit on any child collider of the car counts.
        if(other.transform.root.gameObject.tag == "Player"){
            PlayerCar = other.transform.root.gameObject;
            Vector3 offset = PlayerCar.transform.position - transform.position;
            float distance = offset.magnitude;
            // The distance at entry becomes the zero point of the score below.
            minDistance = distance;
            ParkingAcurate.manager.toggleVisible(true);
        }
    }

    public void OnTriggerStay(Collider other)
    {
        // Other colliders are ignored, and nothing is scored until GamePlay, found in Start,
        // reports that the game has started.
        if(other.transform.root.gameObject.tag != "Player" || !parking.GameStart)
            return;
   
        // parked is static and shared by every instance, so once one trigger completes, none score
        // again until a Start resets it.
        if(parked)
            return;
        float dot = Vector3.Dot(PlayerCar.transform.forward, transform.forward);

        float dotScore = Mathf.InverseLerp(minDot, 1f, dot);

        Vector3 offset = PlayerCar.transform.position - transform.position;
        float distance = offset.magnitude;
        // The bounds are reversed: if the car entered at 4 and is now at 1, the score is 0.75.
        // Anything farther than the entry distance clamps to 0.
        float distanceScore = Mathf.InverseLerp(minDistance, 0f, distance);
        // The shown accuracy is divided by 0.9, so 0.9 displays as 1.
        ParkingAcurate.manager.parkAccuracy = distanceScore/0.9f;
        ParkingAcurate.manager.showAccuracy();

        playerSpeed = PlayerCar.GetComponent<Rigidbody>().velocity.magnitude;

        // Completion needs a speed under 1 unit per second and a distance score above 0.9. Having
        // entered at 4, the car must be within 0.4 of the centre.
        if(playerSpeed < 1 && distanceScore*100f > 90f)
        {
            parked = true;

          
             // Invoke finds the method by name, so this string must match the method declaration.
             Invoke("LounchLevelCompleteScreen", Delay);
        }
    }
    /// <summary>
    /// Returns the product over the three axes of how much of obj lies inside region. For example,
    /// obj x 0..2 and region x 1..5 gives an overhang of 1 out of a size of 2, so that axis
    /// contributes 0.5.
    /// </summary>
    float BoundsContainedPercentage(Bounds obj, Bounds region)
    {
        float percentage = 1;
        for (int i = 0; i < 3; i++)
        {
            // the extent that the object is outside (>0) or inside (<0) the other bounds
            float p = (obj.min[i] > region.center[i]) ? (obj.max[i] - region.max[i]) : (region.min[i] - obj.min[i]);
            percentage *= Mathf.Clamp01(1f - p / obj.size[i]);
        }
        
        Debug.Log(percentage);
        return percentage;
    }
    public void OnTriggerExit(Collider other)
    {
        if(other.transform.root.gameObject.tag == "Player")
        {
            IsinnerCollider = false;
            ParkingAcurate.manager.toggleVisible(false);

        }
    }
    public void LounchLevelCompleteScreen()
    {
        parking.LevelComplete();
        ParkingAcurate.manager.toggleVisible(false);
    }
    
}
