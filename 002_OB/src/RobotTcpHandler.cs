/*
 * Holds no fields and no logic; its constructor is empty.
 */
using DotNetty.Buffers;
using DotNetty.Transport.Channels;

public class RobotTcpHandler
{

	public RobotTcpHandler()
	{
	}
}
