using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Any collider fires these triggers, not only the player; boardTextOb must carry a UI Text
/// component.
/// </summary>
public class IntObject : MonoBehaviour
{
    public string boardText;
    public GameObject boardTextOb;

    //etkilesimli sorulardaki metin dosyalarinin aktif edilmesi
    //playerin collidera girdiginde board text in aktif edilip, onun cıktıgında board textin kapanmasi icin yapilmis, 
    //collision fonksiyonu
    private void OnTriggerEnter2D(Collider2D other)
    {
        //textin aktif edilmesi
        boardTextOb.SetActive(true);
        //textin icerigine gidip texti değistir
        boardTextOb.GetComponent<Text>().text = boardText;
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        //textin kapatilmasi
        boardTextOb.SetActive(false);
    }

}
