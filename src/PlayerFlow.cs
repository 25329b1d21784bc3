/*
 * Tracks the player's lives and collectible targets and turns them into level results. CarGameplay
 * forwards trigger and collision tags here: stars count toward CurrentTotalCollection and complete
 * the level through GamePlay once the total is reached, crowd triggers toggle the cheer sound, and
 * hazards cost lives with a short cooldown, failing the level at zero. SetLevelTarget must be
 * called with the level's total before stars count. The static manager points to the last instance
 * that woke.
 */
using UnityEngine;


[System.Serializable]
public class targetCollection
{

    public int TotalCollectionTarget;
    public int CurrentCollection;
    public int RemainingTargets;
    public bool TargetAchived;
    public GameObject TriggerFX;


    public virtual void checkTargetAchived()
    {
     
    }



}


[System.Serializable]
public class CurrentTotalCollection : targetCollection
{
    public override void checkTargetAchived()
    {
        // A RemainingTargets of 0 means finished or never set, so stars are ignored. With a total
        // of 3, three stars leave Current 3, Remaining 0 and TargetAchived true.
        if (RemainingTargets == 0)
            return;
        CurrentCollection += 1;
        RemainingTargets = Mathf.Clamp(TotalCollectionTarget - CurrentCollection, 0, TotalCollectionTarget);
        if (CurrentCollection >= TotalCollectionTarget)
        {
            //*** Trigger next level if all selected objects have been collected
            TargetAchived = true;
        }
        else
        {
            TargetAchived = false;
        }
    }
}


public class PlayerFlow : MonoBehaviour {

    public enum LevelTargetType
    {
        SimpleParking,
        ParkingWithTarget,
        Target
    }

    public LevelTargetType currentLevelType = LevelTargetType.Target;

    private GamePlay _gameplay;
    public static PlayerFlow manager;
    public int TotalLife = 3;
    public float timeBetweenShots = 0.3333f;



    public CurrentTotalCollection checkTargetAchived = new CurrentTotalCollection();
    
    

    void Awake()
    {
        manager = this;
    }

    private SoundManager _soundManager;

    void Start() {

        _gameplay = GetComponent<GamePlay>();
        _soundManager = GetComponent<SoundManager>();
    }

    private float timestamp;

    public void PlayerCollision( string colliderTag = "Star" , Vector3 collisionPostion = new Vector3() , GameObject gameObj = null) {
        if (Time.time >= timestamp && TotalLife > 0) {
            // Stoppers and Box003 set lives to 0 before the usual decrement, so TotalLife ends at
            // -1 and the level fails at once; a plain Collision costs one life.
            if (colliderTag == "Collision" || colliderTag == "Stopper" || gameObj.name == "Box003") {

                if (colliderTag == "Stopper") {
                    if (gameObj != null)
                        gameObj.GetComponent<Animator>().speed = 0;
                    TotalLife = 0;
                } else if (gameObj != null && gameObj.name == "Box003") {
                    gameObj.transform.parent.GetComponent<Animator>().speed = 0;
                    TotalLife = 0;
                    }

                //*** do damage to player
                timestamp = Time.time + timeBetweenShots;
                TotalLife = TotalLife - 1;
                if (TotalLife <= 0) {
                    _gameplay.LevelFailed();
                } else {
                    LevelUI.manager.updateHealth();
                }
                Debug.Log("TotalLife " + TotalLife);
            }
        }
    }

    public void onTrigger( string colliderTag = "Star" ,Collider collider = null , bool triggerEnter = false ) {


        if (colliderTag == "Star") {

            // The collider is disabled before the deferred Destroy, so the star cannot count twice
            // in the same frame.
            collider.enabled = false;
            Instantiate(checkTargetAchived.TriggerFX, collider.transform.position, Quaternion.identity);
            Destroy(collider.gameObject);
            checkTargetAchived.checkTargetAchived();
            if (checkTargetAchived.TargetAchived == true) {

            _gameplay.LevelComplete();
            }
        }
        if (colliderTag == "CrowdSound") {
            _soundManager._CrowdCheer(triggerEnter);
        }

        // The TotalLife check stops later end triggers from failing the level again once lives are
        // 0.
        if( colliderTag == "THE END" && TotalLife > 0) {
                TotalLife = 0;
                //**Check Failed Condition
                if (TotalLife <= 0) {
                    _gameplay.LevelFailed();
                }
        }

    }
    /// <summary>
    /// Resets only the total and the remaining count, not CurrentCollection or TargetAchived.
    /// </summary>
    public void SetLevelTarget(int totalTarget = 0) {
        checkTargetAchived.TotalCollectionTarget = totalTarget;
        checkTargetAchived.RemainingTargets = totalTarget;

    }
	
}
