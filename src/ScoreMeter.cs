/*
 * Tallies defeats per team in public static counters that the score screen reads directly. Start
 * zeroes them, so a loaded scene begins from zero. addScore adds one to whichever counter matches
 * the name it is given.
 */
using UnityEngine;

public class ScoreMeter : MonoBehaviour {
    public static int Pakistan = 0;
    public static int India = 0;
    public static int Srilanka = 0;
    public static int China = 0;
    public static int Rusia = 0;
    public static int UK = 0;

    // Use this for initialization
    void Start () {
        Pakistan = 0;
        India = 0;
        Srilanka = 0;
        China = 0;
        UK = 0;
        Rusia = 0;
}

// Update is called once per frame
void Update () {
		
	}
    public void addScore(string playerName)
    {

        // Matching is exact and case-sensitive. The Pakistan case expects a bare name, while the
        // others expect the "(Clone)" suffix Unity gives instantiated copies. A null or unmatched
        // name falls to default and changes nothing.
        switch(playerName)
        {
            case "Pakistan":
                Pakistan++;
                break;
            case "India(Clone)":
                India++;
                break;
            case "Srilanka(Clone)":
                Srilanka++;
                break;
            case "China(Clone)":
                China++;
                break;
            case "Rusia(Clone)":
                Rusia++;
                break;
            case "UK(Clone)":
                UK++;
                break;
            default:
                break;

       }
    }
}
