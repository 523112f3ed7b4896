/*
 * Generate spawns a copy of Arrow as a child of this object, and Clear destroys every child of the
 * given parent.
 */
using UnityEngine;

public class Road : MonoBehaviour
{
    public GameObject Arrow;
    public void Generate()
    {
        Instantiate(Arrow,transform);
    }

    private void Clear(Transform parent)
    {
        if(parent.childCount>0) {
            // Destroy is deferred to the end of the frame, so childCount stays fixed and the loop
            // reaches every child.
            for(int n=0;n<parent.childCount;n++){
                Destroy(parent.GetChild(n).gameObject);
            }
        }
    }
}
