using UnityEngine;
using UnityEngine.UI;

public class Phoenix : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
		
    }

    // Update is called once per frame
    void Update()
    {
		
    }

	/// <summary>
	/// Public so a UI event can bind to it; it runs no code.
	/// </summary>
	public void on_close(){
	}
}
