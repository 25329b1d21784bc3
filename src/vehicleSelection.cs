using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This class is responsible for the vehicle selection to show the vehicle 
/// </summary>
[System.Serializable]
public class vehicleSelection
{
    public vehicleSelectionType _vehicleSelectionType = vehicleSelectionType.ModelOnImage;
    public enum vehicleSelectionType { VehicleImage, ModelOnImage, CameraMove, FadeInout, PlayerMove }
    public GameObject vehicleList;
    public GameObject TargetPosition;
    public GameObject CameraTarget;
    public int TotalPlayer;
    public int currentPlayer;
    private int totalCoins;

    public float vehicleDistance = 15f;
    public float CameraMoveSpeed = 2f;
    public bool moveTarget;

    public GameObject VehiclePanels;
    public VehicleSelectionPanelData _vehicleSPD;

    //For Multiple games(Cars, bike, bus etc) all the player number
    private int[] iconOnOff = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
    public int[] price = { 0, 0, 0, 0, 15000, 15000, 15000, 15000, 15000, 15000, 15000, 15000, 15000, 15000 };
    public int minPlayerNum;
    public int maxPlayerNum;
    private string[] unlockCarData = {"car0", "car1", "car2", "car3", "car4", "car5", "car6", "car7", "car8", "car9", "car10", "car11", "car12", "car13", "car14", "car15"};
    private int[][] vehiclePerformance ={ new int[] { 5, 4, 6, 3 }, new int[] { 7, 8, 7, 5 }, new int[] { 9, 8, 5, 7 }, new int[] { 9, 8, 7, 5 },
        new int[] { 5, 4, 6, 3 }, new int[] { 7, 8, 7, 5 }, new int[] { 9, 8, 5, 7 }, new int[] { 9, 8, 7, 5 },
        new int[] { 5, 4, 6, 3 }, new int[] { 7, 8, 7, 5 }, new int[] { 9, 8, 5, 7 }, new int[] { 9, 8, 7, 5 },
        new int[] { 5, 4, 6, 3 }, new int[] { 7, 8, 7, 5 }};
    //For Vehicle number scene
    public int[][] vehicleScene = { new int[] { 0, 1}, new int[] { 2, 3 }, new int[] { 4, 5 },
            new int[] { 6, 7 }, new int[] { 8, 9 },  new int[] { 10, 11}, new int[] { 12, 13 }
    };
    private int vehicleNumberForScene;
    private int[][] vehicleNumberAsScene ={ new int[] { 0, 1 }, new int[] { 0,1}, new int[] { 0, 1},
            new int[] { 0, 1 }, new int[] { 0,1 }, new int[] { 0, 1}, new int[] { 0, 1 }
    };

    /// <summary>
    /// called by the vehicle selection
    /// depends on game playing mode assigning vehicle for the all model selection screen
    /// active only selecte vehicle for the current selection state whether this mode is ALL or only one gaame play mode.
    /// </summary>
    /// <param name="sequence"></param>
    /// <param name="AllVehicle"></param>
    public void OnStart(int sequence = 0, bool AllVehicle = true)
    {
        int temp = 0;
        minPlayerNum = 0;
        maxPlayerNum = (TotalPlayer - 1);

        //get vehicle selection panel object
        _vehicleSPD = VehiclePanels.transform.GetChild(0).GetComponent<VehicleSelectionPanelData>();

        //loop through the game mode play vehicle selection sequence for current earn number form.
        for (int i = 0; i < vehicleScene.Length; i++)
        {
            if (sequence == i) {
                currentPlayer = vehicleScene[i][0];
                minPlayerNum = vehicleScene[i][0];
                maxPlayerNum = vehicleScene[i][(vehicleScene[i].GetLength(0) - 1)];
                Debug.Log(minPlayerNum + " " + maxPlayerNum);
                _vehicleSPD = VehiclePanels.transform.GetChild(i).GetComponent<VehicleSelectionPanelData>();
            }
                
            for (int j = 0; j < vehicleScene[i].GetLength(0); j++)
            {
                //if all game vehicle is not selected then active only selected gaame play vehicle.
                if (!AllVehicle)
                {
                    if (i != sequence) {
                        if (temp < vehicleList.transform.childCount) {
                            vehicleList.transform.GetChild(vehicleScene[i][j]).gameObject.SetActive(false);
                        }
                            
                    }
                }
                temp++;
            }
        }
        // update player preference for the vehicle selection scene
        // update for the current scene locked and unlocked data;
        PlayerPrefs.SetInt("carS", getVehicleScene());

        getSavedData();
        _vehicleSPD.TotalCoin.text = totalCoins + "";
        checkLockIcon();

    }

    /// <summary>
    /// update the current player number.
    /// </summary>
    /// <param name="sequence"> current game mode number</param>
    public void selectFirstVehicle(int sequence = 0)
    {
        for (int i = 0; i < vehicleScene.Length; i++)
        {
            if (sequence == i)
            {
                    currentPlayer = vehicleScene[i][0];
            }
        }
    }

    /// <summary>
    /// found all the vehicle selection list number from the vehicle scene list column and rows.
    /// </summary>
    /// <returns></returns>
    public int getVehicleScene()
    {
        int scene = 0;
        for (int i = 0; i < vehicleScene.Length; i++)
        {
            for (int j = 0; j < vehicleScene[i].GetLength(0); j++)
            {
                if (currentPlayer == vehicleScene[i][j])
                {
                    vehicleNumberForScene = vehicleNumberAsScene[i][j];
                    scene = i;
                }
            }
        }
        return scene;
    }

    /// <summary>
    /// camera handler script to control the vehicle selection camera.
    /// </summary>
    /// <param name="showCars">try to show cars or just camera movement.</param>
    public void UpdateVehicleSelectionScreen( bool showCars = true)
    {
        if (_vehicleSelectionType == vehicleSelectionType.VehicleImage)
        {

        }
        else if(_vehicleSelectionType == vehicleSelectionType.ModelOnImage)
        {
            SetPlayer(showCars);
        }
        else if (_vehicleSelectionType == vehicleSelectionType.CameraMove)
        {
            moveTarget = true;
        }
        else if(_vehicleSelectionType == vehicleSelectionType.FadeInout)
        {

        }
    }

    /// <summary>
    /// Active model and disable other vehicle model.
    /// </summary>
    /// <param name="state">show the vehicle or not</param>
    public void SetPlayer(bool state = true)
    {
        for (int i = 0; i < TotalPlayer; i++)
        {
            if (currentPlayer == i && state)
            {
                vehicleList.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                vehicleList.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// update the performance slider value for the cars.
    /// </summary>
    public void updatePerformancePanel()
    {
        getVehicleScene();
        for (int i = 0; i < vehiclePerformance[currentPlayer].Length; i++)
        {
            _vehicleSPD.performanceSlider.transform.GetChild(i + 1).transform.GetComponent<Slider>().value = vehiclePerformance[currentPlayer][i];
        }
    }

    /// <summary>
    /// all the game objects are stored on the vehicle panel, all the lock icon and others.
    /// by default everything remains true withthe show model of image on vehicle selection model.
    /// </summary>
    /// <param name="enable">true the game objects will be enabled false the game object will be dissable on vehicle selection</param>
    private void enableAllBuyStuff(bool enable) {

        _vehicleSPD.lockIcon[0].enabled = enable;
        _vehicleSPD.buy.interactable = enable;
        _vehicleSPD.buy.gameObject.SetActive(enable);
        _vehicleSPD.Cost.gameObject.transform.parent.gameObject.SetActive(enable);
    }

    /// <summary>
    /// through this function all state will be updated as per the status variable true/false/current car state/current panel state
    /// </summary>
    public void Activepack()
    {
        enableAllBuyStuff(false);
        checkLockIcon();
    }

    /// <summary>
    /// check lock or unlock, assign the car if it is unlocked, if this function is called by the function then 
    /// go through from here.
    /// </summary>
    public void checkLockIcon()
    {
        updatePerformancePanel();

        //set the insufficient balanc object to the false
        _vehicleSPD.insufficient.SetActive(false);

        getSavedData();

        //if current icon number is zero then unlocked the next and show
        //if current icon status is 1 then show the drive to the current player.
        if (iconOnOff[currentPlayer] == 1)
        {
            enableAllBuyStuff(false);
        }
        else
        {
            enableAllBuyStuff(true);
            _vehicleSPD.Cost.text = "COST : " + price[currentPlayer] + "";
        }
    }

    /// <summary>
    /// get the saved data from the player pref
    /// </summary>
    private void getSavedData() {

        //loacally saved all the data
        totalCoins = PlayerPrefs.GetInt("Coin");
        _vehicleSPD.TotalCoin.text = totalCoins + "";

        for (int i = 1; i <= TotalPlayer; i++)
        {
            iconOnOff[i] = PlayerPrefs.GetInt(unlockCarData[i]);

        }
    }

    /// <summary>
    /// drive button from vehicle selection screen to the level selection screen,
    /// This button is connected with the script drive and buy.
    /// current button number is save as the car playerpref so that next time to calll the same car.
    /// </summary>
    public void Drive_bttn() {

        if (iconOnOff[currentPlayer] == 1)
        {
            PlayerPrefs.SetInt("car", vehicleNumberForScene);
            PlayerPrefs.SetInt("carS", getVehicleScene());

        }
    }

    /// <summary>
    /// buy the current vehicle and unlock the current car.
    /// </summary>
    public void Buy_bttn()
    {
        if (totalCoins >= price[currentPlayer])
        {
            int t_coin = totalCoins - price[currentPlayer];
            PlayerPrefs.SetInt("Coin", t_coin);
            //player pref saved car status
            PlayerPrefs.SetInt(unlockCarData[currentPlayer], 1);
            checkLockIcon();
            _vehicleSPD.TotalCoin.text = t_coin + "";
        }
        else
        {
            _vehicleSPD.insufficient.SetActive(true);
        }
        
    }
}
