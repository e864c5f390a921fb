/*
 * Builds the end-of-round ranking. On Start a coroutine reads the six static tallies from
 * ScoreMeter and sorts them in ascending order. For each team it writes the value to a label and a
 * slider, then tweens that team's row into the next vertical slot, chosen by a shared counter. The
 * lowest score ends up at the lowest slot and the highest at the top. Four seconds later the
 * coroutine sets the time scale to zero, which freezes scaled time for the rest of the scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ScoreScreen : MonoBehaviour {

    /// <summary>
    /// Each of these objects must carry a Text component, which shows that team's numeric score.
    /// </summary>
    public RectTransform Pakistan;
    public RectTransform China;
    public RectTransform Rusia;
    public RectTransform UK;
    public RectTransform Srilanka;
    public RectTransform India;

    /// <summary>
    /// Whole rows that are tweened vertically into their ranked slot.
    /// </summary>
    public GameObject PakSlide;
    public GameObject ChinaSlide;
    public GameObject RusiaSlide;
    public GameObject UKSlide;
    public GameObject SrilankaSlide;
    public GameObject IndiaSlide;

    /// <summary>
    /// Each of these objects must carry a Slider component, whose value is set to the team's score.
    /// Unity clamps that value to the slider's own min and max.
    /// </summary>
    public RectTransform PakSlider;
    public RectTransform ChinaSlider;
    public RectTransform RusiaSlider;
    public RectTransform UKSlider;
    public RectTransform SrilankaSlider;
    public RectTransform IndiaSlider;
    /// <summary>
    /// The next free slot, from 1 (bottom) to 6 (top). After all six rows are placed it reads 7,
    /// and no case matches that value.
    /// </summary>
    private int counter = 1;
    // Use this for initialization
    void Start () {
        // sortData hands out slots from 1 upward, so the counter must be 1 before it runs.
        counter = 1;
        StartCoroutine(positionSlides());
    }
    
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The ranking is laid out on the first frame. The pause waits four seconds of scaled time, so
    /// it only ends if the time scale is above zero when it starts.
    /// </summary>
    IEnumerator positionSlides()
    {
        sortData();
        yield return new WaitForSeconds(4f);
        // Setting the time scale to zero stops scaled time, which halts gameplay driven by
        // Time.deltaTime.
        Time.timeScale = 0;
    }
    void sortData()
    {

           
        // One entry per team, keyed by the names the switch below matches. Add throws on a
        // duplicate key. The capacity of 5 is only a starting size, and the dictionary grows for
        // the sixth entry.
        var data = new Dictionary<string, int>(5);
        data.Add("Pakistan", ScoreMeter.Pakistan);
        data.Add("China", ScoreMeter.China);
        data.Add("Rusia", ScoreMeter.Rusia);
        data.Add("UK", ScoreMeter.UK);
        data.Add("Srilanka", ScoreMeter.Srilanka);
        data.Add("India", ScoreMeter.India);

        // OrderBy sorts ascending and is stable, so tied teams keep insertion order. Example:
        // Pakistan 3, China 0, Rusia 5, UK 0, Srilanka 1, India 2 sort to China, UK, Srilanka,
        // India, Pakistan, Rusia. China takes slot 1 (y -152) and Rusia takes slot 6 (y 15).
        var sortedValues = data.OrderBy(pair => pair.Value);

        // Each pass handles one team in rank order and uses up exactly one slot.
        foreach (var pair in sortedValues)
        {
            // Logs each team and score in ranking order.
            Debug.LogFormat("{0}: {1}", pair.Key, pair.Value);

            // Every case repeats the same three steps for its own team: set the label, set the
            // slider, then move the row to the slot the counter names.
            switch (pair.Key)
            {
                case "Pakistan":
                    Pakistan.GetComponent<Text>().text = pair.Value.ToString();
                    PakSlider.GetComponent<Slider>().value = pair.Value;
                    // Slots map to local y values: 1 → -152, 2 → -119, 3 → -86, 4 → -52, 5 → -19,
                    // 6 → 15, about 33 units apart. Motion is given as a speed of 35 rather than a
                    // duration, so a row that travels farther takes longer.
                    switch (counter)
                    {
                    case 1:
                    iTween.MoveTo(PakSlide, iTween.Hash("y", -152f, "speed", 35, "islocal", true));
                    // Advancing the counter here gives the next team in sorted order the slot
                    // above.
                    counter = 2;
                    break;
                    case 2:
                    iTween.MoveTo(PakSlide, iTween.Hash("y", -119f, "speed", 35, "islocal", true));
                    counter = 3;
                    break;
                    case 3:
                    iTween.MoveTo(PakSlide, iTween.Hash("y", -86f, "speed", 35, "islocal", true));
                    counter = 4;
                    break;
                    case 4:
                    iTween.MoveTo(PakSlide, iTween.Hash("y", -52f, "speed", 35, "islocal", true));
                    counter = 5;
                    break;
                    case 5:
                    iTween.MoveTo(PakSlide, iTween.Hash("y", -19f, "speed", 35, "islocal", true));
                    counter = 6;
                    break;
                    case 6:
                    iTween.MoveTo(PakSlide, iTween.Hash("y", 15f, "speed", 35, "islocal", true));
                    counter = 7;
                    break;


                }
                    break;
                // Same slot logic as the Pakistan case, applied to the China row.
                case "China":
                    China.GetComponent<Text>().text = pair.Value.ToString();
                    ChinaSlider.GetComponent<Slider>().value = pair.Value;
                    switch (counter)
                    {
                        case 1:
                            iTween.MoveTo(ChinaSlide, iTween.Hash("y", -152f, "speed", 35, "islocal", true));
                            counter = 2;
                            break;
                        case 2:
                            iTween.MoveTo(ChinaSlide, iTween.Hash("y", -119f, "speed", 35, "islocal", true));
                            counter = 3;
                            break;
                        case 3:
                            iTween.MoveTo(ChinaSlide, iTween.Hash("y", -86f, "speed", 35, "islocal", true));
                            counter = 4;
                            break;
                        case 4:
                            iTween.MoveTo(ChinaSlide, iTween.Hash("y", -52f, "speed", 35, "islocal", true));
                            counter = 5;
                            break;
                        case 5:
                            iTween.MoveTo(ChinaSlide, iTween.Hash("y", -19f, "speed", 35, "islocal", true));
                            counter = 6;
                            break;
                        case 6:
                            iTween.MoveTo(ChinaSlide, iTween.Hash("y", 15f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;


                    }
                    break;
                // Same slot logic, applied to the Rusia row.
                case "Rusia":
                    Rusia.GetComponent<Text>().text = pair.Value.ToString();
                    RusiaSlider.GetComponent<Slider>().value = pair.Value;
                    switch (counter)
                    {
                        case 1:
                            iTween.MoveTo(RusiaSlide, iTween.Hash("y", -152f, "speed", 35, "islocal", true));
                            counter = 2;
                            break;
                        case 2:
                            iTween.MoveTo(RusiaSlide, iTween.Hash("y", -119f, "speed", 35, "islocal", true));
                            counter = 3;
                            break;
                        case 3:
                            iTween.MoveTo(RusiaSlide, iTween.Hash("y", -86f, "speed", 35, "islocal", true));
                            counter = 4;
                            break;
                        case 4:
                            iTween.MoveTo(RusiaSlide, iTween.Hash("y", -52f, "speed", 35, "islocal", true));
                            counter = 5;
                            break;
                        case 5:
                            iTween.MoveTo(RusiaSlide, iTween.Hash("y", -19f, "speed", 35, "islocal", true));
                            counter = 6;
                            break;
                        case 6:
                            iTween.MoveTo(RusiaSlide, iTween.Hash("y", 15f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;


                    }
                    break;
                // Same slot logic, applied to the UK row.
                case "UK":
                    UK.GetComponent<Text>().text = pair.Value.ToString();
                    UKSlider.GetComponent<Slider>().value = pair.Value;
                    switch (counter)
                    {
                        case 1:
                            iTween.MoveTo(UKSlide, iTween.Hash("y", -152f, "speed", 35, "islocal", true));
                            counter = 2;
                            break;
                        case 2:
                            iTween.MoveTo(UKSlide, iTween.Hash("y", -119f, "speed", 35, "islocal", true));
                            counter = 3;
                            break;
                        case 3:
                            iTween.MoveTo(UKSlide, iTween.Hash("y", -86f, "speed", 35, "islocal", true));
                            counter = 4;
                            break;
                        case 4:
                            iTween.MoveTo(UKSlide, iTween.Hash("y", -52f, "speed", 35, "islocal", true));
                            counter = 5;
                            break;
                        case 5:
                            iTween.MoveTo(UKSlide, iTween.Hash("y", -19f, "speed", 35, "islocal", true));
                            counter = 6;
                            break;
                        case 6:
                            iTween.MoveTo(UKSlide, iTween.Hash("y", 15f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;


                    }
                    break;
                // Same slot logic, applied to the Srilanka row.
                case "Srilanka":
                    Srilanka.GetComponent<Text>().text = pair.Value.ToString();
                    SrilankaSlider.GetComponent<Slider>().value = pair.Value;
                    switch (counter)
                    {
                        case 1:
                            iTween.MoveTo(SrilankaSlide, iTween.Hash("y", -152f, "speed", 35, "islocal", true));
                            counter = 2;
                            break;
                        case 2:
                            iTween.MoveTo(SrilankaSlide, iTween.Hash("y", -119f, "speed", 35, "islocal", true));
                            counter = 3;
                            break;
                        case 3:
                            iTween.MoveTo(SrilankaSlide, iTween.Hash("y", -86f, "speed", 35, "islocal", true));
                            counter = 4;
                            break;
                        case 4:
                            iTween.MoveTo(SrilankaSlide, iTween.Hash("y", -52f, "speed", 35, "islocal", true));
                            counter = 5;
                            break;
                        case 5:
                            iTween.MoveTo(SrilankaSlide, iTween.Hash("y", -19f, "speed", 35, "islocal", true));
                            counter = 6;
                            break;
                        case 6:
                            iTween.MoveTo(SrilankaSlide, iTween.Hash("y", 15f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;

                    }
                    break;
                // Same slot logic, applied to the India row. Setting the slider before the label
                // does not change the result.
                case "India":
                    IndiaSlider.GetComponent<Slider>().value = pair.Value;
                    India.GetComponent<Text>().text = pair.Value.ToString();
                    switch (counter)
                    {
                        case 1:
                            iTween.MoveTo(IndiaSlide, iTween.Hash("y", -152f, "speed", 35, "islocal", true));
                            counter = 2;
                            break;
                        case 2:
                            iTween.MoveTo(IndiaSlide, iTween.Hash("y", -119f, "speed", 35, "islocal", true));
                            counter = 3;
                            break;
                        case 3:
                            iTween.MoveTo(IndiaSlide, iTween.Hash("y", -86f, "speed", 35, "islocal", true));
                            counter = 4;
                            break;
                        case 4:
                            iTween.MoveTo(IndiaSlide, iTween.Hash("y", -52f, "speed", 35, "islocal", true));
                            counter = 5;
                            break;
                        case 5:
                            iTween.MoveTo(IndiaSlide, iTween.Hash("y", -19f, "speed", 35, "islocal", true));
                            counter = 6;
                            break;
                        case 6:
                            iTween.MoveTo(IndiaSlide, iTween.Hash("y", 15f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;

                    }
                    break;
            }


        }


    }
}
