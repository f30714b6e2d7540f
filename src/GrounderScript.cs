/*
 * Tracks, in one static flag shared by every instance, whether this trigger is touching anything
 * tagged World.
 */
using UnityEngine.UI;
using UnityEngine;


public class GrounderScript : MonoBehaviour
{
    public static bool grounded;
    
     
    
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "World")
        {
            grounded = true;
        }
    }
 
    /// <summary>
    /// Leaving one World collider clears the flag, even while another World collider still
    /// overlaps, until that one's next stay event sets it again.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "World")
        {
            grounded = false;
        }
    }
}
