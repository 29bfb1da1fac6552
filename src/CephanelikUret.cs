/*
 * Ammo box that rolls a random weapon type, round count and picture on Start, and replays the
 * "cephane" animation every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CephanelikUret : MonoBehaviour
{
    public List<Texture> silah_resimleri = new List<Texture>();

    public Animator anim;
    private string[] SilahTur = new string[] { "taramali", "pompali", "sniper", "tabanca" };
    private int[] Mermilik = new int[] { 40, 20, 15, 25 };
    public string olusan_Silah;
    public int olusan_Mermilik;
    public RawImage silah;

    void Start()
    {
        anim = GetComponent<Animator>();
        // One index drives all three lookups, so type, count and picture stay matched, e.g. x = 2
        // gives "sniper", 15 rounds and the third texture.
        int x = Random.Range(0, SilahTur.Length);
        olusan_Silah = SilahTur[x];
        olusan_Mermilik = Mermilik[x];
        silah.texture = silah_resimleri[x];
    }
    void Update()
    {
        anim.Play("cephane");
    }
}
