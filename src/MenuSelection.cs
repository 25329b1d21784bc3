using UnityEngine;
/// <summary>
/// select only used menu and activate that menu 
/// inacctive other menu for easy spce management.
/// </summary>
[System.Serializable]
public class MenuSelection {

    /// <summary>
    /// main background holder for all menu.
    /// </summary>
    public GameObject menu;


    public void ActiveSelectedMenu(int i = 0) {

        foreach (Transform child in menu.transform)
        {
            child.gameObject.SetActive(false);
        }
        menu.transform.GetChild(i).gameObject.SetActive(true);
       
    }

}
