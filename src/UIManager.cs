using UnityEngine;

public class UIManager : MonoBehaviour
{
    public GameObject[] menus;

    /// <summary>
    /// Shows the menu object of that name, such as "LevelComplete" or "GameOver".
    /// </summary>
    public void ShowMenu(string menuName)
    {
        foreach (GameObject menu in menus)
        {
            if (menu.name == menuName)
                menu.SetActive(true);
        }
    }
}
