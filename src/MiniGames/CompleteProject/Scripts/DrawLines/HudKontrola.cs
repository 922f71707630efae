/*
 * Shows SelectLevelManualy's static coin and point totals in two text meshes at start. Other code
 * can refresh either value through the latest instance in hudKontrola.
 */
using UnityEngine;

public class HudKontrola : MonoBehaviour
{
    public static HudKontrola hudKontrola;
    public TextMesh novciciTXT;
    public TextMesh poeniTXT;

    void Awake()
    {
        hudKontrola = this;
    }

    void Start()
    {
        PodesiNovcice();
        PodesiPoene();
    }

    public void PodesiNovcice()
    {
        novciciTXT.text = SelectLevelManualy.brojOsvojenihNovcica.ToString();
    }

    public void PodesiPoene()
    {
        poeniTXT.text = SelectLevelManualy.brojOsvojenihPoena.ToString();
    }
}
