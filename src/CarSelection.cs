/*
 * Runs the car picker: the player cycles an index through the car objects, the camera glides to
 * the chosen car, and Update shows either the Select button or a lock panel depending on saved
 * TotalPoints. SelectButton stores the index under the Car key, which later scenes read to decide
 * which car to show or spawn.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{
    public GameObject[] objects;
    public GameObject Select;
    public GameObject C1Locked, C2Locked;

    private GameObject activeObject;
    private int activeObjectIdx;
    private Camera mainCamera;
    private bool selectScreen = true;
    public Vector3 cameraOffset = new Vector3(0, 1f, 0);
    public static CarSelection instance;

    void Awake()
    {
        instance = this;

        // Cars in this scene stay parked: control and engine start are switched off on each
        // controller.
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].GetComponent<RCCCarControllerV2>().canControl = false;
            objects[i].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
            objects[i].GetComponent<RCCCarControllerV2>().engineRunning = false;
        }

		mainCamera = Camera.main;

    }

    // Use this for initialization
    void Start()
	{
        
    }

    // Update is called once per frame
    void Update()
	{

		int tPoints = PlayerPrefs.GetInt ("TotalPoints");

		if(activeObjectIdx == 0)
		{
			Select.SetActive (true);
			C1Locked.SetActive (false);
			C2Locked.SetActive (false);
		}

		else if(activeObjectIdx == 1 && tPoints < 300 )
		{
			C1Locked.SetActive (true);
			C2Locked.SetActive (false);
			Select.SetActive (false);
		}

		else if(activeObjectIdx == 1 && tPoints >= 300 )
		{
			Select.SetActive (true);
			C1Locked.SetActive (false);
			C2Locked.SetActive (false);
		}

		else if(activeObjectIdx == 2 && tPoints < 600 )
		{
			C2Locked.SetActive (true);
			C1Locked.SetActive (false);
			Select.SetActive (false);
		}

		else if(activeObjectIdx == 2 && tPoints >= 600 )
		{
			Select.SetActive (true);
			C2Locked.SetActive (false);
			C1Locked.SetActive (false);
		}
		else
		{
			Select.SetActive (false);
			C1Locked.SetActive (false);
			C2Locked.SetActive (false);
		}


        // Moving camera position to active car position.
        if (selectScreen == true)
        {
            // The target sits 15 units behind the car along the camera's facing direction, plus
            // cameraOffset; at 60 fps the factor is about 0.17, so each frame closes roughly a
            // sixth of the remaining gap.
            mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, objects[activeObjectIdx].transform.position + (-mainCamera.transform.forward * 15) + cameraOffset, Time.deltaTime * 10f);
        }

    }

    public void SelectButton()
    {
        PlayerPrefs.SetInt("Car", activeObjectIdx);

        Application.LoadLevel("LevelSelection");
    }

    public void NextButton()
    {
        // Wraps past the last car back to index 0; PreviousButton wraps the other way.
        activeObjectIdx += 1;

        if (activeObjectIdx >= objects.Length)
            activeObjectIdx = 0;
    }

    public void PreviousButton()
    {
        activeObjectIdx -= 1;

        if (activeObjectIdx < 0)
            activeObjectIdx = objects.Length - 1;
    }

}
