/*
 * Photon lobby and room flow, kept as a single instance that survives scene changes. Start
 * connects once, OnConnectedToMaster joins the lobby, and KurOda tries to create a room named from
 * the input field. If creation fails, it joins the room with that name instead. On entering a
 * room, the master client loads the build index held by AnaEkranYonet, and with
 * AutomaticallySyncScene the other clients follow. Each client spawns its own networked player
 * prefab one frame after that scene loads.
 */
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using System.Collections;
using TMPro;
using UnityEngine.SceneManagement;

public class SunucuYonet : MonoBehaviourPunCallbacks
{
    public TMP_InputField Odaad;
    public TMP_InputField Odaid;
    public TMP_InputField Odaadıgir;
    public AnaEkranYonet sahne;

    [Header("Room Settings")]
    [SerializeField] private byte maxPlayers = 2;

    private string odaad;
    private string odaid;
    private string odagir;

    private static SunucuYonet instance;

    /// <summary>
    /// A copy that finds another registered instance destroys itself, so coming back to a scene
    /// holding this object keeps only the first one.
    /// </summary>
    void Awake()
    {
        // Eğer zaten bir instance varsa, bulunduğunu yok et.
        if (instance != null && instance != this)
        {
           
            Destroy(gameObject);
            return;
        }
        // Eğer instance yoksa, bu instance'ı kaydet ve sahne değişse bile yok etme
        instance = this;
        DontDestroyOnLoad(gameObject);
    }



    void Start()
    {
        Debug.Log("Sunucuya bağlanılıyor...");
        PhotonNetwork.AutomaticallySyncScene = true;

        if (!PhotonNetwork.IsConnected)
        {
            PhotonNetwork.ConnectUsingSettings();
        }
    }
    public override void OnConnectedToMaster()
    {
        Debug.Log("Sunucuya bağlandı.");
        PhotonNetwork.JoinLobby();
    }
    public void KurOda()
    {
        odaad = Odaad.text;
        RoomOptions options = new RoomOptions();
        options.MaxPlayers = maxPlayers;
        PhotonNetwork.CreateRoom(odaad, options, TypedLobby.Default);
    }
    public override void OnJoinedLobby()
    {
        Debug.Log("lobyde");
    }
    public override void OnJoinedRoom()
    {
        // Subscribing before LoadLevel lets the handler see the coming load. It unsubscribes after
        // the matching scene, so one join spawns one player.
        SceneManager.sceneLoaded += OnSceneLoadedSpawn;

        if (PhotonNetwork.IsMasterClient)
        {
            PhotonNetwork.LoadLevel(sahne.sahnenom);
        }
    }
    private void OnSceneLoadedSpawn(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == sahne.sahnenom)
        {
            StartCoroutine(SpawnPlayerNextFrame());
            SceneManager.sceneLoaded -= OnSceneLoadedSpawn;
        }
    }
    IEnumerator SpawnPlayerNextFrame()
    {
        // Spawning waits one frame after the load event. Integer Random.Range(-3, 3) gives x and z
        // from -3 to 2.
        yield return null;
        Vector3 spawnPosition = new Vector3(Random.Range(-3,3), 0, Random.Range(-3,3));
        PhotonNetwork.Instantiate("ThirdPersonController_LITE", spawnPosition, Quaternion.identity);
    }

    public override void OnCreatedRoom()
    {
        // OnJoinedRoom also fires for the creator and loads the level there, once.
        Debug.Log("Oda kuruldu: " + odaad);
    }
    public override void OnJoinRoomFailed(short returnCode, string message)
    {
        Debug.LogError("Odaya girilemedi. Hata: ");
    }

    public override void OnPlayerEnteredRoom(Player newPlayer)
    {
        Debug.Log("Yeni oyuncu bağlandı: " + newPlayer.NickName);
        Debug.Log("Toplam oyuncu: " + PhotonNetwork.CurrentRoom.PlayerCount);

        // Because this checks equality, the message logs once, when the player who fills the room
        // arrives.
        if (PhotonNetwork.CurrentRoom.PlayerCount == maxPlayers)
        {
            Debug.Log("Oda doldu! Oyun başlayabilir.");
        }
    }
    /// <summary>
    /// A failed create is treated as the room already existing, so the same name is joined instead.
    /// </summary>
    public override void OnCreateRoomFailed(short returnCode, string message)
    {
        Debug.Log("Oda zaten var, odaya katılıyoruz: " + odaad);
        PhotonNetwork.JoinRoom(odaad);
    }
    public override void OnPlayerLeftRoom(Player otherPlayer)
    {
        Debug.Log("Oyuncu ayrıldı: " + otherPlayer.NickName);
    }
    public void LeaveRoom()
    {
        PhotonNetwork.LeaveRoom();
    }
    public override void OnLeftRoom()
    {
        Debug.Log("Odadan çıkıldı.");
    }
}
