/*
 * Contract for a device control that exposes a byte address, decodes a byte array, and returns a
 * list of byte arrays.
 */
using System.Collections.Generic;
using ClassTestApp;

namespace ControlLibrary
{
	public interface IControlAddDevice
	{
		byte Adr { get; }

		void DecodeData(byte[] data);

		System.Collections.Generic.List<byte[]> GetData();
	}
}
