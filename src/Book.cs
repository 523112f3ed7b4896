using UnityEngine;

public class Book : MonoBehaviour
{
    public GameObject BookUI;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Shows the book panel and clears both Move flags while it is open.
    /// </summary>
    public void OpenBook()
    {
        BookUI.SetActive(true);
        Move.MoveExcept = false;
        Move.ActingExcept = false;
    }
}
