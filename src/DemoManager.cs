/*
 * Builds a list of UI entries from a JSON resource and fades a canvas group each frame.
 * LoadHighlights, run from the inspector context menu, reads the "highlights" array and hands it
 * to fuelle_List. fuelle_List then creates one prefab instance per entry under a panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DemoManager : MonoBehaviour
{

    public List<JSONObject> list;
    public GameObject ListItemPrefab;
    public RectTransform panelToAttachButtonsTo;

    [Header("PANELS")]
    CanvasGroup canvasGroup;



    [Header("ANIMATION SETTINGS")]
    bool fadeOut;
    bool fadeIn;
    [Range(0, 10)] public float fadeFactor = 8f;




    // Use this for initialization
    void Start () {
	}

    [ContextMenu("Lade Highlights")]
    void LoadHighlights()
    {
        TextAsset s = Resources.Load<TextAsset>("JSON/highlight");

        JSONObject j = new JSONObject(s.text);

        JSONObject g = j.GetField("highlights");
        list = g.list;

        // Passing list.Count makes every entry get a button.
        fuelle_List(list, list.Count);

    }


    void fuelle_List(List<JSONObject> list, int anzahl)
    {

        for (int x = 0; x < anzahl; x++)
        {
            // Each entry is turned back into JSON text so JsonUtility can fill List_Item fields by
            // matching names.
            List_Item li = JsonUtility.FromJson<List_Item>(list[x].ToString());

            GameObject newButton = Instantiate(ListItemPrefab);
            // Passing false keeps the prefab's local layout instead of its world position.
            newButton.transform.SetParent(panelToAttachButtonsTo, false);
            newButton.transform.localScale = new Vector3(1f, 1f, 1f);

            Transform t1 = newButton.transform.GetChild(0);

            t1.GetComponent<Text>().text = li.Titel;
            // Bild is an int, so an entry with Bild 3 loads the sprite at "high/3".
            Sprite s = Resources.Load<Sprite>("high/" + li.Bild);
            t1.GetComponent<Image>().sprite = s;
        }

    }

    public void OpenLink(string url)
    {
        Application.OpenURL(url);
    }

    [System.Serializable]
    public class List_Item
    {
        public int id;
        public int Symbol;
        public int Bild;
        public int Stamm;
        public string Titel;
        public string Text;
        public string Fundort;
        public string Datierung;
        public string Leihgeber;
        public string Foto;

    }


    // Update is called once per frame
    void Update () {
		if (fadeOut)
        {
            // The alpha changes by fadeFactor per second, so at 8 a full fade from 1 to 0 takes
            // about 0.125 seconds.
            canvasGroup.alpha -= fadeFactor * Time.deltaTime;
            
        }
        if (fadeIn)
        {
            canvasGroup.alpha += fadeFactor * Time.deltaTime;

        }
	}
}
