/*
 * Pairs one accepted TCP connection with its address and account strings.
 */
using System.Net.Sockets;
using UnityEngine;

public class ServerClient {
	public TcpClient tcp;
	public string ip;

	public string account_id;
	public string login;

	public string nik;
	public string nik_id;

	/// <summary>
	/// Every string starts empty rather than null; ip is not read from the socket here.
	/// </summary>
	public ServerClient(TcpClient clientSocket) {
		ip = string.Empty;
		tcp = clientSocket;
		account_id = string.Empty;
		login = string.Empty;
		nik = string.Empty;
		nik_id = string.Empty;
	}
}
