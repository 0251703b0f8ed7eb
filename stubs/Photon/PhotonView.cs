// Stand-in of the Photon client (PUN classic), a game server's client, not rebuilt: the network
// view that sends RPCs. All and MasterClient run the [RPC] methods of the view's own object at
// once (this client is the room's master client); Others reaches nobody, as nobody else is in
// the room.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>Marks a method that PhotonView.RPC may call, as scripts write [RPC].</summary>
[AttributeUsage(AttributeTargets.Method)]
public class RPC : Attribute { }

public enum PhotonTargets { All, Others, MasterClient }

/// <summary>Who sent an RPC. An RPC method may take it as an extra last parameter.</summary>
public class PhotonMessageInfo
{
	public readonly PhotonPlayer sender;

	public PhotonMessageInfo(PhotonPlayer sender) { this.sender = sender; }
}

public class PhotonView : MonoBehaviour
{
	/// <summary>
	/// Calls methodName on the components of this object: a method marked [RPC], of any access
	/// level, whose parameters take the arguments (plus an optional PhotonMessageInfo). Outside a
	/// room the RPC is dropped, as in PUN.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (PhotonNetwork.room == null)
		{
			Debug.Log("PhotonView.RPC " + methodName + ": not in a room, RPC dropped");
			return;
		}
		if (target == PhotonTargets.All || target == PhotonTargets.MasterClient)
		{
			Ausfuehren(methodName, parameters, new PhotonMessageInfo(PhotonNetwork.player));
		}
	}

	void Ausfuehren(string methodName, object[] parameters, PhotonMessageInfo info)
	{
		bool gefunden = false;
		foreach (MonoBehaviour mb in gameObject.GetComponents<MonoBehaviour>())
		{
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name != methodName || !m.IsDefined(typeof(RPC), true)) { continue; }
				object[] argumente = Passend(m.GetParameters(), parameters, info);
				if (argumente == null) { continue; }
				gefunden = true;
				try { m.Invoke(mb, argumente); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
		}
		if (!gefunden)
		{
			Debug.Log("PhotonView on " + gameObject.name + " has no method \"" + methodName + "\" marked with [RPC] that takes " + parameters.Length + " arguments");
		}
	}

	// The arguments for m, or null if they don't fit its parameters.
	static object[] Passend(ParameterInfo[] p, object[] parameters, PhotonMessageInfo info)
	{
		bool mitInfo = p.Length == parameters.Length + 1 && p[p.Length - 1].ParameterType == typeof(PhotonMessageInfo);
		if (p.Length != parameters.Length && !mitInfo) { return null; }
		for (int i = 0; i < parameters.Length; i++)
		{
			if (parameters[i] == null ? p[i].ParameterType.IsValueType : !p[i].ParameterType.IsInstanceOfType(parameters[i])) { return null; }
		}
		if (!mitInfo) { return parameters; }
		object[] argumente = new object[p.Length];
		parameters.CopyTo(argumente, 0);
		argumente[p.Length - 1] = info;
		return argumente;
	}
}
