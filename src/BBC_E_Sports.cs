/*
 * A Unity component with empty Start and Update methods and no fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class BBC_E_Sports : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
