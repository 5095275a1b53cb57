/*
 * Closes the application at startup whenever the signature check fails.
 */
using UnityEngine;

public class VerifySolvizoGame : MonoBehaviour
{
    void Start()
    {

        if (!SignatureVerify.IsCorrect())
        {
            Application.Quit();
        }
        
    }
}
