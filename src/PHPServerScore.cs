/*
 * Downloads a score list as JSON when the object starts and copies each entry's id, user and score
 * into a hashtable array. It then clones the item prefab once per entry under the grid and fills
 * each clone's Id, Name and Score labels, all inside the Start coroutine once the request
 * finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;  
using LitJson; 

public class PHPServerScore : MonoBehaviour {

    public GameObject item;
    public UIGrid Grid;

    /// <summary>
    /// This stays empty unless the response holds a posts array, so in that case no rows are
    /// created.
    /// </summary>
    private Hashtable[] mapList = new Hashtable[0]; 
    public string url = "192.168.1.5/back.php";

	IEnumerator Start () {
         WWW www = new WWW(url);
         yield return www;

         if(www.error != null)  
         {  
            Debug.Log(www.error);  
          }  
          else  
          {  
            // Expects an object whose posts array holds entries shaped like {post: {id, user,
            // score}}.
            JsonData jarr = JsonMapper.ToObject(www.text);  
            JsonData posts = jarr["posts"];  
            if (posts != null && posts.IsArray)
            {  
                mapList = new Hashtable[posts.Count]; 
                for (int i = 0; i < posts.Count; i++)  
                {  
                    JsonData jd = posts[i]["post"];  
                    mapList[i] = new Hashtable();
                    mapList[i].Add("id", jd["id"]);
                    mapList[i].Add("user", jd["user"]);
                    mapList[i].Add("score", jd["score"]);
                }
            }

            // Walks backwards, so with three entries item2 is created first, and its Id label
            // shows its index plus one, giving 3.
            for (int i = mapList.Length - 1; i >= 0; --i)
            {
                GameObject gui = Instantiate(item) as GameObject;
                gui.transform.parent = Grid.gameObject.transform;
                gui.name = "item" + i;
                // Reset after reparenting so the clone starts at the grid origin at unit scale.
                gui.transform.localPosition = Vector3.zero;
                gui.transform.localScale = Vector3.one;

                UILabel[] Children = gui.GetComponentsInChildren<UILabel>();
                foreach (UILabel child in Children)
                {
                    if (child.name == "Id")
                    {
                        child.text = (i + 1).ToString();
                    }

                    if (child.name == "Name")
                    {
                        child.text = mapList[i]["user"].ToString();
                    }

                    if (child.name == "Score")
                    {
                        child.text = mapList[i]["score"].ToString();
                    }
                }
            }

            // Asks the grid to lay out the new children.
            Grid.repositionNow = true; 
         }  
	}
	
    void Update()
    {

    }

}
