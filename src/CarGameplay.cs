/*
 * Handles the player car's triggers and collisions in a level. Start finds the GamePlay, LevelUI
 * and PlayerFlow in the scene. Each trigger enter or exit and each collision is first passed to
 * PlayerFlow by tag, then some tags get local reactions: drums become physics objects, containers
 * start pendulums, moving roads carry the car, checkpoints store a restart point in LevelUI, and
 * the end trigger shows the end screen or fails the level. The end handling runs only while
 * showCrashPanel is false, and currentRetryNumber counts each time it runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarGameplay : MonoBehaviour {

    private GamePlay player_State;
    GameObject hitObject;

    Material orignalMat;
    Material NewMat;

   public Shader shader;

    public GameObject spark;

    public bool showCrashPanel;
    private LevelUI level_UI;

    private PlayerFlow _playerFlow;


    /// <summary>
    /// Counts end-screen showings; it is compared to maxRetry only when testingMode is false.
    /// </summary>
    private int currentRetryNumber = 0;
    public bool testingMode = true;
    public int maxRetry = 2;

    void Start()
    {
        player_State = FindObjectOfType(typeof(GamePlay)) as GamePlay;
        level_UI = FindObjectOfType(typeof(LevelUI)) as LevelUI;
        _playerFlow = FindObjectOfType(typeof(PlayerFlow)) as PlayerFlow;
    }

    void OnTriggerEnter(Collider collider)
    {
        // Without a PlayerFlow none of the tag handling below runs.
        if (_playerFlow == null)
        { return; }
        _playerFlow.onTrigger(collider.gameObject.tag, collider , true );

        if(collider.gameObject.tag == "Drum") {
            // Removes only the trigger collider, not the object, then gives the drum a rigidbody
            // with mass 20 and drag 0.5 so physics moves it.
            Destroy(collider);
            var rigidBody = collider.gameObject.AddComponent<Rigidbody>();
            rigidBody.mass = 20;
            rigidBody.drag = 0.5f;
            rigidBody.angularDrag = 0.5f;
        }
        if(collider.gameObject.tag == "Container" ) {
            collider.gameObject.GetComponent<ContainerManager>().StartPendulums();
        }

        if (collider.gameObject.tag == "MovingRoad")
        {
            // Parenting to the road makes the car move with it until OnTriggerExit clears the
            // parent.
            transform.parent =  collider.transform;
        }

        if ( collider.gameObject.tag == "CheckPoints" )
        {
            // Deactivating the checkpoint stops it from firing again, and LevelUI keeps its
            // transform and the car's rotation at that moment.
            collider.gameObject.SetActive(false);
            level_UI.checkPointPostion = collider.transform;
            level_UI.checkPointPlayerRotation = transform.rotation;
            level_UI.checkPointClear = true;
    
        }
        // With maxRetry 2 and testingMode off, counts 0 and 1 show the end screen and count 2
        // fails the level; in testing mode the end screen is shown.
        if (collider.gameObject.tag == "THE END" && showCrashPanel == false )
        {
            showCrashPanel = true;
            if (testingMode == false)
            {
                if (currentRetryNumber < maxRetry)
                {
                    player_State.ShowTheEnd();
                }
                else
                {
                    player_State.LevelFailed();
                }
            }
            else {
                player_State.ShowTheEnd();
            }
            currentRetryNumber++;

        }
        
    }

    void OnTriggerExit(Collider collider)
    {
        if (_playerFlow != null)
            _playerFlow.onTrigger(collider.gameObject.tag, collider , false);
        if (collider.gameObject.tag == "MovingRoad") {
            transform.parent = null;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (_playerFlow == null)
        { return; }
        // Only the first contact point is passed on.
        _playerFlow.PlayerCollision(collision.gameObject.tag, collision.contacts[0].point , collision.gameObject);
    }

    /// <summary>
    /// Swaps hitObject between NewMat and orignalMat each second and restarts itself, so it keeps
    /// cycling; getHighLightObject must fill those fields first.
    /// </summary>
    IEnumerator HitHighLight()
    {
        hitObject.GetComponent<Renderer>().material = NewMat;
        yield return new WaitForSeconds(1);
        hitObject.GetComponent<Renderer>().material = orignalMat;
        yield return new WaitForSeconds(1);
        StartCoroutine(HitHighLight());
    }

    void getHighLightObject(GameObject collisionObject)
    {
        if (collisionObject.name == "base" || collisionObject.name == "car_stopper 1" || collisionObject.name == "car_base" )
        {
            hitObject = collisionObject;
            collisionObject.GetComponentInParent<Animator>().enabled = false;
        }
        else if (collisionObject.GetComponent<Renderer>().enabled == false)
        {

            // An object with a hidden renderer is replaced by its parent, which must have a
            // Renderer.
            hitObject = collisionObject.transform.parent.gameObject;
        }
        else
        {
            hitObject = collisionObject;

        }
        orignalMat = hitObject.GetComponent<Renderer>().material;
        // Builds a red, emissive material from shader that reuses the original texture.
        NewMat = new Material(shader);
        ////*** Orignal Color Texture
        NewMat.mainTexture = orignalMat.mainTexture;
        //*** clear Red Temporarily
        NewMat.SetColor("_Color", Color.red);
        NewMat.SetColor("_EmissionColor", Color.white);
        NewMat.SetTexture("_EmissionMap", orignalMat.mainTexture);
    }

    /// <summary>
    /// Runs the same end handling as the end trigger, for callers outside the trigger path.
    /// </summary>
    public void retryLevel()
    {
        if(showCrashPanel == false) {
            showCrashPanel = true;
            if (testingMode == false) {
                if (currentRetryNumber < maxRetry) {
                    player_State.ShowTheEnd();
                } else {
                    player_State.LevelFailed();
                }
            } else {
                player_State.ShowTheEnd();
            }
            currentRetryNumber++;

        }
    }
     
}
