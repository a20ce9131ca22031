/*
 * Keeps one Order object alive across scene loads to carry the current client and their four order
 * strings; orderIndex selects which character OrderReceptionManager shows next.
 */
using UnityEngine;

public class Order : MonoBehaviour
{
    public static Order Instance { get; private set; }
    public int orderIndex;
    public int countOfPersons = 12;
    public CharacterData characterData;
    public string Bubble;
    public string Base;
    public string Extra;
    public string Topping;
    public int completeCount = 0;
    
    
    private void Awake()
    {
        // A second copy, such as one from reloading the scene that holds it, destroys itself so
        // Instance keeps the first.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    
    public void SetOrder(string bubble, string baseType, string extra, string topping)
    {
        Bubble = bubble;
        Base = baseType;
        Extra = extra;
        Topping = topping;
    }
    
    public void SetClient(CharacterData client)
    {
        characterData = client;
    }

    public void ClearOrder()
    {
        Bubble = Base = Extra = Topping = null;
    }

    public void IncrementIndex()
    {
        orderIndex++;
    }
}
