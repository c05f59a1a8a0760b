using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reloads the active scene when R is released.
/// </summary>
public class RCC_ResetScene : MonoBehaviour {

    /// <summary>
    /// Reloading by build index needs the scene listed in Build Settings.
    /// </summary>
    private void Update() {

        // Resets currently opened scene when pressed R.
        if (Input.GetKeyUp(KeyCode.R))
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

}
