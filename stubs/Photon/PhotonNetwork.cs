// Stand-in of the Photon client (PUN classic), a game server's client, not rebuilt: one client in
// one process and no server. Connecting succeeds; a random join finds no room and a join by name
// finds none, because no other client exists; a created room holds this player alone, as its
// master client with ID 1. Callbacks go out at once, within the call, to every MonoBehaviour of
// the active objects by name, as PUN sends them (SendMessage, no receiver required).
using UnityEngine;

public static class PhotonNetwork
{
	// PUN's error codes for a failed join
	const short KeinZufallsRaum = 32760;
	const short RaumFehlt = 32758;

	static PhotonPlayer lokal = new PhotonPlayer(-1);

	/// <summary>True from ConnectUsingSettings until Disconnect.</summary>
	public static bool connected { get; private set; }

	/// <summary>The room this client is in, or null.</summary>
	public static Room room { get; private set; }

	/// <summary>This client's player: ID -1 until it joins a room, then its number in the room (kept after leaving).</summary>
	public static PhotonPlayer player { get { return lokal; } }

	/// <summary>The others in the room: always none here.</summary>
	public static PhotonPlayer[] otherPlayers { get { return new PhotonPlayer[0]; } }

	/// <summary>The room's master client: in a room always this client, else null.</summary>
	public static PhotonPlayer masterClient { get { return room != null ? lokal : null; } }

	/// <summary>Connects and, as PUN does with autoJoinLobby, enters the lobby: OnConnectedToPhoton, OnJoinedLobby.</summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (connected)
		{
			Debug.Log("PhotonNetwork.ConnectUsingSettings: already connected");
			return false;
		}
		connected = true;
		SendMonoMessage("OnConnectedToPhoton");
		SendMonoMessage("OnJoinedLobby");
		return true;
	}

	/// <summary>No other client has a room open, so this fails: OnPhotonRandomJoinFailed.</summary>
	public static bool JoinRandomRoom()
	{
		if (!BereitFuerRaum("JoinRandomRoom")) { return false; }
		SendMonoMessage("OnPhotonRandomJoinFailed", new object[] { KeinZufallsRaum, "No match found" });
		return true;
	}

	/// <summary>No room of that name exists, so this fails: OnPhotonJoinRoomFailed.</summary>
	public static bool JoinRoom(string roomName)
	{
		if (!BereitFuerRaum("JoinRoom")) { return false; }
		SendMonoMessage("OnPhotonJoinRoomFailed", new object[] { RaumFehlt, "Game " + roomName + " does not exist" });
		return true;
	}

	/// <summary>
	/// Creates the room and joins it as its first player and
	/// master client: OnCreatedRoom, OnJoinedRoom. Nobody else can join here, visible or not.
	/// </summary>
	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (!BereitFuerRaum("CreateRoom")) { return false; }
		room = new Room { maxPlayers = maxPlayers };
		lokal.ID = 1;
		SendMonoMessage("OnCreatedRoom");
		SendMonoMessage("OnJoinedRoom");
		return true;
	}

	/// <summary>Leaves the room (OnLeftRoom) and the server (OnDisconnectedFromPhoton).</summary>
	public static void Disconnect()
	{
		if (!connected) { return; }
		connected = false;
		if (room != null)
		{
			room = null;
			SendMonoMessage("OnLeftRoom");
		}
		SendMonoMessage("OnDisconnectedFromPhoton");
	}

	static bool BereitFuerRaum(string was)
	{
		if (connected && room == null) { return true; }
		Debug.Log("PhotonNetwork." + was + ": " + (connected ? "already in a room" : "not connected"));
		return false;
	}

	/// <summary>Calls the method on every MonoBehaviour of the active objects, once per object as PUN does.</summary>
	static void SendMonoMessage(string methodName, params object[] parameters)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			if (parameters.Length == 0) { go.SendMessage(methodName, SendMessageOptions.DontRequireReceiver); }
			else { go.SendMessage(methodName, parameters.Length == 1 ? parameters[0] : parameters, SendMessageOptions.DontRequireReceiver); }
		}
	}
}
