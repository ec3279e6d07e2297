using UnityEngine;

public class scrBombGoOff : MonoBehaviour
{
    public bool boomed;
    
    // Update is called once per frame
    void Update()
    {
        // Reloads every frame while set; loading the scene resets this flag along with everything
        // else.
        if (boomed)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("BOMB");

        }
    }
}
