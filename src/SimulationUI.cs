using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Reload restarts the simulation scene, which reads the stored path again in Start.
/// </summary>
public class SimulationUI : MonoBehaviour
{
    public Button reloadBtn, backBtn;


    // Start is called before the first frame update
    void Start()
    {
        reloadBtn.onClick.AddListener(reloadSimulation);
        backBtn.onClick.AddListener(loadMenu);
    }


    // Update is called once per frame
    void Update()
    {

    }

    void loadMenu()
    {
        SceneManager.LoadScene("Menu");

    }

    void reloadSimulation()
    {
        SceneManager.LoadScene("Simulation");

    }

}
