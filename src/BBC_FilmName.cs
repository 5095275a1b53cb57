/*
 * Fills the film-name input field with a name drawn at random from lists of candidate names, one
 * list per selected genre, and Init empties that field. The last pick is kept in oldName so that
 * each new draw differs from the one before it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_FilmName : MonoBehaviour {

    public InputField inputField;
    private List<List<string>> randomList = new List<List<string>>();
    private string oldName = string.Empty;
    private string newName = string.Empty;

    public void Init()
    {
        this.inputField.text = string.Empty;
    }

    public void RandomFilmName(List<List<string>> randomList)
    {
        if (randomList.Count > 0)
        {
            if (this.oldName == string.Empty)
            {
                this.newName = randomList[Random.Range(0, randomList.Count)][Random.Range(0, randomList[0].Count)];
                this.oldName = newName;
            }
            else
            {

                this.newName = randomList[Random.Range(0, randomList.Count)][Random.Range(0, randomList[0].Count)];
                // Keeps redrawing until the name differs from the one shown last.
                while (this.oldName.Equals(this.newName))
                {
                    this.newName = randomList[Random.Range(0, randomList.Count)][Random.Range(0, randomList[0].Count)];
                }
                this.oldName = newName;
            }

            this.inputField.text = this.newName;
        }

    }
}
