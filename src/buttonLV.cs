/*
 * Makes its Button load the scene whose build index is set in i.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class buttonLV : MonoBehaviour
{
    private Button btn;
    public int i;
    // Use this for initialization
   
    private void Awake()
    {
        btn = GetComponent<Button>();
        // The lambda reads i at click time, so later changes to i still apply.
        btn.onClick.AddListener(() => loadLV(i));
    }
    void loadLV(int x)
    {
        SceneManager.LoadScene(x);
    }
}
