// Stand-in of the Photon client (PUN classic), a game server's client, not rebuilt: a player and
// a room as this one client sees them.

/// <summary>A player in a room. ID is the player's number in the room (-1 outside one).</summary>
public class PhotonPlayer
{
	public int ID { get; internal set; }

	public PhotonPlayer(int id) { ID = id; }
}

/// <summary>The room this client is in. Only this client is ever in it.</summary>
public class Room
{
	public int playerCount { get { return 1; } }
	public int maxPlayers;
}
