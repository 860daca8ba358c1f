/// <summary>
/// Carries one boolean flag across a Photon Bolt connection as a protocol token. Write puts the
/// flag into a UdpKit packet with one WriteBool, and Read restores it with ReadBool, so a token
/// written on one side and read on the other yields the same value. Read and Write must stay
/// symmetric: any field added to one must be written and read in the same order in the other.
/// </summary>
public class BoltStartDone : Photon.Bolt.IProtocolToken
{
	/// <summary>
	/// The only state the token carries; it stays false until it is assigned or until Read fills it
	/// from a packet.
	/// </summary>
	public bool Done;

	public void ProcessPacket1(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket2(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket3(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket4(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket5(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket6(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket7(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket8(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket9(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket10(UdpKit.UdpPacket packet)
	{
	}

	public void Read(UdpKit.UdpPacket packet)
	{
		// Consumes exactly one boolean at the packet's current read position and overwrites
		// whatever Done held before.
		Done = packet.ReadBool();
	}

	public void ProcessPacket11(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket12(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket13(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket14(UdpKit.UdpPacket packet)
	{
	}

	public void Write(UdpKit.UdpPacket packet)
	{
		// Writes the single boolean that Read expects, keeping the two paired; a token whose Done
		// was never set sends false.
		packet.WriteBool(Done);
	}

	public void ProcessPacket15(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket16(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket17(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket18(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket19(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket20(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket21(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket22(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket23(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket24(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket25(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket26(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket27(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket28(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket29(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket30(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket31(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket32(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket33(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket34(UdpKit.UdpPacket packet)
	{
	}

	public void ProcessPacket35(UdpKit.UdpPacket packet)
	{
	}
}
