using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SimpleFileBrowser;

/// <summary>
/// Menu scene: lets the user fill the path field, by hand or through a file dialog, then opens the
/// simulation.
/// </summary>
public class MenuScript : MonoBehaviour
{
    public Button loadBtn, simulateBtn;
	public InputField pathTxt;
	// Start is called before the first frame update
	void Start()
	{
		loadBtn.onClick.AddListener(loadBtnClick);
		simulateBtn.onClick.AddListener(simulateBtnClick);
	}

	// Update is called once per frame
	void Update()
	{

	}

	void loadBtnClick()
	{
		// The false argument keeps the dialog to files; the chosen path only fills the field, so
		// it can still be edited before simulating.
		FileBrowser.ShowLoadDialog(onSuccess, onCancel, false, null, "Load simulation data", "Load");

	}

	void simulateBtnClick()
	{
		// Whatever text is in the field is passed on as is, without any check.
		CrossSceneStorage.Path = pathTxt.text;
		SceneManager.LoadScene("Simulation");

	}

	void onSuccess(string path)
	{
		pathTxt.text = path;
	}

	void onCancel()
	{

	}

}
