/*
 * Receives a completed purchase and acts on its product id; only the remove-ads product changes
 * state, while the four other known ids only log.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
public class PurchaseResults : MonoBehaviour
{
    public GameObject Purhase_Dialogue;
    public GameObject Success_Dialogue;
    public RectTransform Purchase_Dialogue_Anim;
    void Start()
    {

    }
    public void Fulfill(Product product)
    {
        // A null product is ignored without any log.
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "com.quadjeep.setone":
                    Debug.Log("You Got Money1!");
                    break;
                case "com.quadjeep.settwo":
                    Debug.Log("You Got Money1!");
                    break;
                case "com.quadjeep.setthree":
                    Debug.Log("You Got Money1!");
                    break;
                case "com.quadjeep.setfour":
                    Debug.Log("You Got Money1!");
                    break;
                case "com.traffic.car.racer.removeads":
                    Debug.Log("No ads!!!!");
					// Saves the flag at once; Loading and All_Ads_Manager read this key to skip
					// creating ads and to hide the remove-ads button, and the banner is hidden
					// right away.
					PlayerPrefs.SetInt ("removeAds", 1);
					PlayerPrefs.Save ();
					AdNetwork.hideAdmob ();
                    break;
                default:
                    Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
                    break;
            }
        }
    }

    public void Play_Purchase_Dialogue_Anim()
    {

    }
 }
