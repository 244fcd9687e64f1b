/*
 * Button handlers for the start menu: load the mainLevel scene, quit, and swap which UI groups are
 * shown. ControllerScreen(true) shows the controls image and hides the buttons and book, and false
 * restores them; narrative shows nar and leaves book as it is.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
    public GameObject ButtonGroup;
    public GameObject controllerImageGroup;
    public GameObject book;
    public GameObject nar;

    public void ChangeScene()
    {
        SceneManager.LoadScene("mainLevel");
    }

    public void ControllerScreen(bool enab)
    {
        if (enab)
        {
            ButtonGroup.SetActive(false);
            controllerImageGroup.SetActive(true);
            book.SetActive(false);
        } else
        {
            ButtonGroup.SetActive(true);
            controllerImageGroup.SetActive(false);
            book.SetActive(true);
        }
    }

    public void quitButton()
    {
        Application.Quit();
    }

    public void narrative()
    {
        ButtonGroup.SetActive(false);
        controllerImageGroup.SetActive(false);
        nar.SetActive(true);
    }
}
