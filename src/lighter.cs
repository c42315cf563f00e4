/*
 * Recolours a set of my_lights in response to driving input: with
 * RCC_UIDashboardButton.gearDirection at 0 they serve as red lamps, otherwise as white ones. The
 * On methods act only on lamps already in lite, filled by detector or the inspector, so detector
 * must run after the lamps exist. Start publishes this instance as access.
 */
using UnityEngine;

public class lighter : MonoBehaviour
{
	public my_lights [] lite;
    public static lighter access;
	// Use this for initialization
	void Start ()
	{
		access = this;
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void detector ()
	{
		// Replaces lite with every active my_lights in the scene.
		lite = FindObjectsOfType<my_lights> ();
	}

	public void OnRace ()
	{
		// Gear 0 gives dim red at 0.75; any other gear gives full-intensity white.
		if (RCC_UIDashboardButton.gearDirection == 0) {
			foreach (my_lights lamp in lite) {
				lamp.gameObject.GetComponent<Light> ().enabled = true;
				lamp.gameObject.GetComponent<Light> ().intensity = 0.75f;
				lamp.gameObject.GetComponent<Light> ().color = Color.red;
			}
		} else {
			foreach (my_lights lamp in lite) {
				lamp.gameObject.GetComponent<Light> ().enabled = true;
				lamp.gameObject.GetComponent<Light> ().intensity = 1.0f;
				lamp.gameObject.GetComponent<Light> ().color = Color.white;
			}
		}
    }
    public void OnRace_Release()
    {
        // Lamps switch off only in gear 0; in other gears they stay lit.
        if (RCC_UIDashboardButton.gearDirection == 0) { 
			foreach (my_lights lamp in lite) {
				lamp.gameObject.GetComponent<Light> ().enabled = false;
			}
		}
    } 
    public void OnBrake()
    {
		// Braking lights the lamps full red in gear 0 and changes nothing in other gears.
		if (RCC_UIDashboardButton.gearDirection == 0)
        { 
				foreach (my_lights lamp in lite) {
					lamp.gameObject.GetComponent<Light> ().enabled = true;
					lamp.gameObject.GetComponent<Light> ().intensity = 1.0f;
					lamp.gameObject.GetComponent<Light> ().color = Color.red;
				}
			}
    } 
    public void OnGear()
    {
		// In gear 0 the lamps go dark but keep a dim red setting, ready for OnRace or OnBrake;
		// other gears light them dim white.
		if (RCC_UIDashboardButton.gearDirection == 0)
        {
				foreach (my_lights lamp in lite) {
					lamp.gameObject.GetComponent<Light> ().enabled = false;
					lamp.gameObject.GetComponent<Light> ().intensity = 0.75f;
					lamp.gameObject.GetComponent<Light> ().color = Color.red;
				}
			}
			else {
				foreach (my_lights lamp in lite) {
					lamp.gameObject.GetComponent<Light> ().enabled = true;
					lamp.gameObject.GetComponent<Light> ().intensity = 0.75f;
					lamp.gameObject.GetComponent<Light> ().color = Color.white;
				}
			}
    } 
}
