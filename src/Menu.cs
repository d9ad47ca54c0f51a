/*
 * Generic singleton base for menus. Awake records the instance and OnDestroy clears it. Open
 * creates the menu through MenuManager or reactivates it, and back closes it.
 */
using UnityEngine;

public abstract class Menu<T> : Menu where T : Menu<T>
{
    public static T Instance { get; set; }

	protected virtual void Awake()
	{
		Instance = (T)this;
	}

	protected virtual void OnDestroy()
	{
		Instance = null;
	}

	protected static void Open()
	{
		if (Instance == null)
		{
            MenuManager.Instance.CreateInstance<T>();
		}
		else
		{
			Instance.gameObject.SetActive(true);
		}
        MenuManager.Instance.OpenMenu(Instance);
	}

	protected static void Close()
	{
		if (Instance == null)
		{
			return;
		}
        MenuManager.Instance.CloseMenu(Instance);
	}
    public override void OnBackPressed()
    {
        Close();
    }
}
