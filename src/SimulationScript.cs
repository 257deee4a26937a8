/*
 * Reads a tab-separated particle trajectory file from the path in CrossSceneStorage and parses it
 * into a grid of positions indexed by frame and particle. It then spawns one scaled prefab per
 * particle. Each Update places every particle at the current frame and advances one frame while
 * playing. Buttons and keys can pause playback or step it forward or back, and the timer counts
 * 1/60 s per frame.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class SimulationScript : MonoBehaviour
{
    string[] simulationData;
    Vector3[,] positions;


    int frame;
    int particleNumber;
    int frameNumber;
    GameObject[] particles;
    bool playing = true;
    public GameObject particlePrefab;
    public Button nextFrameBtn, prevFrameBtn, playpauseBtn;
    public Text timerTxt;
    public Sprite playSprite, pauseSprite;
    void Start()
    {

        simulationData = GetText(CrossSceneStorage.Path).Split('\n');

        frameNumber = simulationData.Length - 2;
        particleNumber = simulationData[1].Split('\t').Length;
        // A last field of 3 chars or fewer, such as the empty entry after a trailing tab, is not
        // counted as a particle.
        particleNumber -= (simulationData[1].Split('\t')[particleNumber - 1].Length > 3) ? 0 : 1;

        positions = new Vector3[frameNumber, particleNumber];
        for (int frame = 0; frame < frameNumber; frame++)
        {
            string[] data = simulationData[frame+1].Split('\t');
            // Lines of 3 chars or fewer are skipped, so those frames keep every position at
            // Vector3.zero.
            if (simulationData[frame + 1].Length > 3)
            {
                for (int particle = 0; particle < particleNumber; particle++)
                {
                    // Each field is "x,y" with point decimals; z stays 0.
                    positions[frame, particle] = new Vector3(float.Parse(data[particle].Split(',')[0], CultureInfo.InvariantCulture), float.Parse(data[particle].Split(',')[1], CultureInfo.InvariantCulture));
                }
            }
        }

        float particleSize = float.Parse(simulationData[0], CultureInfo.InvariantCulture);

        particles = new GameObject[particleNumber];

        for (int i = 0; i < particleNumber; i++)
        {
            particles[i] = Instantiate(particlePrefab, positions[0, i], particlePrefab.transform.rotation);
            particles[i].transform.localScale = new Vector3(particleSize*2, particleSize * 2, 1);
        }
        frame = 0;
        playpauseBtn.onClick.AddListener(PlayPause);
        nextFrameBtn.onClick.AddListener(NextFrame);
        prevFrameBtn.onClick.AddListener(PreviousFrame);

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PlayPause();
        }
        // GetKey fires on every frame the key is held, so holding N or B steps one frame per
        // Update.
        if (Input.GetKey(KeyCode.N))
        {
            NextFrame();
        }
        if (Input.GetKey(KeyCode.B))
        {
            PreviousFrame();
        }
        // Once frame reaches frameNumber, particles and the timer freeze until PreviousFrame
        // brings it back in range.
        if (frame < frameNumber)
        {
            for (int i = 0; i < particleNumber; i++)
            {
                particles[i].transform.position = positions[frame, i];
            }
            if (playing)
            {
                frame += 1;
            }
            // The frame count times 1/60 s, so frame 90 shows 1.50s.
            timerTxt.text = (0.0166666666f*frame).ToString("0.00") + "s";
        } 
    }

    [Obsolete]
    string GetText(string path)
    {
        using WWW WWW_file = new WWW("file:///" + path.Replace('\\','/'));
        return WWW_file.text;
    }

    void PlayPause()
    {
        if (playing)
        {
            playing = false;
            // Index 0 is the button's own Image, so index 1 is the first Image beneath it.
            this.playpauseBtn.GetComponentsInChildren<Image>()[1].sprite = playSprite;
        } else
        {
            playing = true;
            this.playpauseBtn.GetComponentsInChildren<Image>()[1].sprite = pauseSprite;
            
        }
    }

    void NextFrame()
    {
        frame += 1;
    }
    void PreviousFrame()
    {
        if (frame > 0)
        {
            frame -= 1;
        }
    }

}
