using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    //oyuna başla butonuna basıldığında oyunun basladigi sahneye gidilmesi
    public void StartGame()
    {

        // This name must match a scene added to the build settings.
        SceneManager.LoadScene("Game");

    }
    //exit butonuna basildiginda oyundan cikılması
    public void Exit()
    {

        Debug.Log("Game Exit");
        Application.Quit();

    }

}
