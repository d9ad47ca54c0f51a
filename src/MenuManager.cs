using System.Collections.Generic;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;

    /// <summary>
    /// One prefab a menu type; CreateInstance instantiates the one of the asked type.
    /// </summary>
    public List<Menu> MenuPrefabs = new List<Menu>();

    readonly List<Menu> OpenMenus = new List<Menu>();

    void Awake()
    {
        Instance = this;
    }

    public void CreateInstance<T>() where T : Menu
    {
        Instantiate(MenuPrefabs.Find(x => x is T), transform);
    }

    public void OpenMenu(Menu menu)
    {
        OpenMenus.Remove(menu);
        OpenMenus.Add(menu);
    }

    public bool IsOpen(Menu menu)
    {
        return OpenMenus.Contains(menu);
    }

    /// <summary>
    /// Takes the menu off the screen; a menu that is not open is left as it is.
    /// </summary>
    public void CloseMenu(Menu menu)
    {
        if (!OpenMenus.Remove(menu))
            return;
        menu.gameObject.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && OpenMenus.Count > 0)
            OpenMenus[OpenMenus.Count - 1].OnBackPressed();
    }
}
