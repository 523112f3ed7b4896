using UnityEngine;

public class CollectSkill : MonoBehaviour
{
    public GameObject skillicon;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Plays the player's own AudioSource and enables the skill. It hides this pickup before
    /// advancing SkillControlor.
    /// </summary>
    void OnTriggerEnter2D(Collider2D Oth)
    {
            if (Oth.gameObject.tag == "Player")
        {
            Oth.gameObject.GetComponent<AudioSource>().Play();
            Move.skill = true;
            skillicon.SetActive(true);
            gameObject.SetActive(false);
            
           SkillControlor.Next();
        }
    }
}
