/*
 * Looks up the shared Manager when the scene starts and sends Escape back to Menu, while the
 * public methods each load a scene; Free and Police first set the Manager's game type.
 */
using UnityEngine;

[System.Serializable]
public class Single : MonoBehaviour
{
    public Manager manager;

    // Use this for initialization
    public virtual void Start()
    {
        manager = (Manager)GameObject.Find("Manager").GetComponent(typeof(Manager));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Menu");
        }
    }

    public virtual void Free()
    {
        // The type is set before loading, so the map scene is loaded with the chosen mode already
        // stored.
        manager.typeGame = "_Free";
        Application.LoadLevel("Chellange_Map");
    }

    public virtual void Police()
    {
        manager.typeGame = "_Police";
        Application.LoadLevel("Chellange_Map");
    }

    public virtual void Race()
    {
        Application.LoadLevel("Race");
    }

    public virtual void Chellange()
    {
        Application.LoadLevel("Chellange");
    }

    public virtual void Back()
    {
        Application.LoadLevel("Menu");
    }

    public virtual void Main()
    {

    }

}
