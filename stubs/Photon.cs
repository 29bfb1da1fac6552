// Stand-in for Photon PUN, the multiplayer service (its servers are not on this machine): one
// in-process server that keeps the rooms. Answers come as callbacks to every enabled
// MonoBehaviourPunCallbacks on a later frame. Other players exist only when a test adds them
// (OyuncuEkle, OyuncuCikar).
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Photon.Realtime
{
    public class Player
    {
        public string NickName;
    }

    public class Room
    {
        public string Name;
        public int MaxPlayers;
        public readonly List<Player> Players = new List<Player>();
        public int PlayerCount => Players.Count;
        internal int sahne = -1;
    }

    public class RoomOptions
    {
        public int MaxPlayers;
    }

    public class TypedLobby
    {
        public static readonly TypedLobby Default = new TypedLobby();
    }
}

namespace Photon.Pun
{
    // The service's callbacks; a script overrides those it answers.
    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnCreateRoomFailed(short returnCode, string message) { }
        public virtual void OnJoinRoomFailed(short returnCode, string message) { }
        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
        public virtual void OnPlayerLeftRoom(Player otherPlayer) { }
        public virtual void OnLeftRoom() { }
    }

    public static class PhotonNetwork
    {
        public static bool AutomaticallySyncScene;
        public static bool IsConnected { get; private set; }
        public static Room CurrentRoom { get; private set; }
        public static readonly Player LocalPlayer = new Player { NickName = "Oyuncu" };
        // The first player in the room is its master.
        public static bool IsMasterClient => CurrentRoom != null && CurrentRoom.Players[0] == LocalPlayer;

        static readonly Dictionary<string, Room> odalar = new Dictionary<string, Room>();
        static readonly List<Action> cevaplar = new List<Action>();

        static void Cevap(string ad, params object[] args) => cevaplar.Add(() =>
        {
            foreach (var h in Motor.Etkin<MonoBehaviourPunCallbacks>().Where(h => h.enabled)) Motor.Mesaj(h, ad, args);
        });

        internal static void Dagit()
        {
            var simdi = cevaplar.ToList();
            cevaplar.Clear();
            foreach (var c in simdi) c();
        }

        internal static void Sifirla()
        {
            odalar.Clear(); cevaplar.Clear();
            IsConnected = false; CurrentRoom = null; AutomaticallySyncScene = false;
        }

        public static bool ConnectUsingSettings()
        {
            IsConnected = true;
            Cevap("OnConnectedToMaster");
            return true;
        }

        public static bool JoinLobby()
        {
            Cevap("OnJoinedLobby");
            return true;
        }

        public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            if (odalar.ContainsKey(roomName))
            {
                Cevap("OnCreateRoomFailed", (short)32766, "A game with the specified id already exists.");
                return false;
            }
            CurrentRoom = odalar[roomName] = new Room { Name = roomName, MaxPlayers = roomOptions.MaxPlayers };
            CurrentRoom.Players.Add(LocalPlayer);
            Cevap("OnCreatedRoom");
            Cevap("OnJoinedRoom");
            return true;
        }

        // A joining player follows the master's scene when AutomaticallySyncScene is on.
        public static bool JoinRoom(string roomName)
        {
            if (!odalar.TryGetValue(roomName, out var oda) || oda.PlayerCount >= oda.MaxPlayers)
            {
                Cevap("OnJoinRoomFailed", (short)(oda == null ? 32758 : 32765), oda == null ? "Game does not exist" : "Game full");
                return false;
            }
            CurrentRoom = oda;
            oda.Players.Add(LocalPlayer);
            Cevap("OnJoinedRoom");
            if (AutomaticallySyncScene && oda.sahne >= 0) cevaplar.Add(() => SceneManager.LoadScene(oda.sahne));
            return true;
        }

        public static bool LeaveRoom()
        {
            if (CurrentRoom == null) return false;
            CurrentRoom.Players.Remove(LocalPlayer);
            if (CurrentRoom.PlayerCount == 0) odalar.Remove(CurrentRoom.Name);
            CurrentRoom = null;
            Cevap("OnLeftRoom");
            return true;
        }

        public static void LoadLevel(int levelNumber)
        {
            if (CurrentRoom != null && IsMasterClient) CurrentRoom.sahne = levelNumber;
            SceneManager.LoadScene(levelNumber);
        }

        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation) =>
            UnityEngine.Object.Instantiate(Motor.Prefablar[prefabName], position, rotation);

        // Another player joins the room, making it (on that scene) when there is none.
        public static Player OyuncuEkle(string odaAdi, string takmaAd, int sahne = -1)
        {
            if (!odalar.TryGetValue(odaAdi, out var oda)) odalar[odaAdi] = oda = new Room { Name = odaAdi, MaxPlayers = 2, sahne = sahne };
            var p = new Player { NickName = takmaAd };
            oda.Players.Add(p);
            if (oda == CurrentRoom) Cevap("OnPlayerEnteredRoom", p);
            return p;
        }

        public static void OyuncuCikar(Player p)
        {
            var oda = odalar.Values.First(o => o.Players.Contains(p));
            oda.Players.Remove(p);
            if (oda == CurrentRoom) Cevap("OnPlayerLeftRoom", p);
        }
    }
}
