/*
 * Finds the local address the system uses to reach a host by opening a TCP connection to port 80
 * on the host's first DNS address and reading the socket's local endpoint. GetLocalMacAddress
 * returns the hardware address of the interface holding that address, or null; GetLocalIpAddress
 * returns the address as text, or empty on any failure.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

internal sealed class NetworkAddressHelper
{
	public static PhysicalAddress GetLocalMacAddress(string host)
	{
		using (TcpClient tcpClient = new TcpClient())
		{
			// This method has no catch, so DNS and connection failures reach the caller.
			tcpClient.Client.Connect(new IPEndPoint(Dns.GetHostAddresses(host)[0], 80));
			while (!tcpClient.Connected)
			{
				Thread.Sleep(500);
			}
			IPAddress address = ((IPEndPoint)tcpClient.Client.LocalEndPoint).Address;
			tcpClient.Client.Disconnect(reuseSocket: false);
			NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
			tcpClient.Close();
			if (allNetworkInterfaces.Length != 0)
			{
				foreach (NetworkInterface networkInterface in allNetworkInterfaces)
				{
					UnicastIPAddressInformationCollection unicastAddresses = networkInterface.GetIPProperties().UnicastAddresses;
					if (unicastAddresses == null || unicastAddresses.Count <= 0)
					{
						continue;
					}
					for (int index = 0; index < unicastAddresses.Count; index++)
					{
						if (unicastAddresses[index].Address.Equals(address))
						{
							return networkInterface.GetPhysicalAddress();
						}
					}
				}
			}
			// No interface lists the local address among its unicast addresses.
			return null;
		}
	}

	public static string GetLocalIpAddress(string host)
	{
		TcpClient tcpClient = new TcpClient();
		string result = string.Empty;
		try
		{
			tcpClient.Client.Connect(new IPEndPoint(Dns.GetHostAddresses(host)[0], 80));
			while (!tcpClient.Connected)
			{
				Thread.Sleep(500);
			}
			result = ((IPEndPoint)tcpClient.Client.LocalEndPoint).Address.ToString();
		}
		catch (Exception)
		{
		}
		finally
		{
			tcpClient.Close();
		}
		return result;
	}
}
