/*
 * Sends fixed-size command frames to one controller board over a serial port and, when
 * mIsSimulation is set, emulates that board in memory instead. Nearly every public send or read
 * method builds a 7-byte frame with the command code in byte 6 and the payload in bytes 0 to 5,
 * then hands it to SendData, which either writes it to the port or appends it to QUEUE_CMD.
 * Replies from the real port arrive through the SerialPort event and are forwarded raw through
 * DataReceived. In simulation, a background worker started by Open drains the queue seven bytes at
 * a time, updates simulated positions and limits, and raises DataReceived with 6-byte reply
 * frames, often from further worker threads. Open must run before anything is sent, and the HW
 * tables that many builders read must already hold values for the index mFn (or the fn argument).
 */
using EVDANO;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace BELVINOR
{
	public class QnConnectionClass
	{
		/// <summary>
		/// Target of one simulated absolute move, passed by value to thd_coordinate_xyza; mode 0
		/// uses x and y, mode 1 uses zno and z, mode 2 uses zno and a, and speed holds the raw
		/// inverted speed byte from the frame.
		/// </summary>
		private struct coordinate_obj
		{
			public int mode;

			public int zno;

			public int x;

			public int y;

			public int z;

			public int a;

			public int speed;
		}

		/// <summary>
		/// Parameters of one simulated jog, passed to thd_constant_xyza; direction fields hold the
		/// frame's direction byte with 255 mapped to -1, and z_state records the sign of the head's
		/// Z position when the jog began.
		/// </summary>
		private struct constant_obj
		{
			public int mode;

			public int zno;

			public int x_dir;

			public int y_dir;

			public int z_dir;

			public int z_state;

			public int a_dir;

			public int speed;
		}

		/// <summary>
		/// The real port; it stays null in simulation and also serves as the lock object in
		/// SendData.
		/// </summary>
		public SerialPort mDev = null;

		/// <summary>
		/// Sent back with every event and used as the index into the HW tables mRstConner, mMaxX
		/// and mMaxY by the XY builders.
		/// </summary>
		public int mFn;

		/// <summary>
		/// Board number reported with every event; in simulation it also indexes the four-entry
		/// sim_comtype, so there it must be 0 to 3.
		/// </summary>
		public int mCno;

		private int mComType;

		public event SerialEevent.DataReceivedHandler DataReceived;

		public event SerialEevent.SerialErrorHandler ERRORReceived;

		public event SerialEevent.LogMsgHandler LogMessage;

		public string mPortName = "";

		public volatile bool mIsSimulation;

		/// <summary>
		/// Byte stream of frames sent in simulation; send_simulation writes it and the worker reads
		/// it, both under mutex_queue.
		/// </summary>
		public volatile Queue<byte> QUEUE_CMD;

		/// <summary>
		/// Keeps the simulation worker looping; the worker sets it true itself and close_simulation
		/// clears it.
		/// </summary>
		public volatile bool is_queue_run;

		/// <summary>
		/// Simulated current X position, written by move and jog threads and echoed in reply
		/// frames.
		/// </summary>
		public volatile int m_x;

		public volatile int m_y;

		/// <summary>
		/// Per-head simulated Z positions, eight entries, allocated in open_simulation; the head
		/// index comes from byte 4 of the frame.
		/// </summary>
		public volatile int[] m_z;

		public volatile int[] m_a;

		/// <summary>
		/// Simulated travel limits, set only when MAXXY or MAXZ frames are processed; until then
		/// they are zero, so every simulated XY move clamps to 0.
		/// </summary>
		public volatile int max_x;

		public volatile int max_y;

		public volatile int max_z;

		/// <summary>
		/// Guards QUEUE_CMD between sending threads and the simulation worker; each open_simulation
		/// creates a new one.
		/// </summary>
		public Mutex mutex_queue;

		/// <summary>
		/// Shared by all jog threads: STOP clears it and every running jog loop exits, while
		/// starting any jog sets it true again.
		/// </summary>
		private volatile bool is_run_constant_xyza;

		/// <summary>
		/// Supplies the last byte of the simulated READVERSION reply, picked by mCno.
		/// </summary>
		public byte[] sim_comtype = new byte[4]
		{
			160,
			161,
			162,
			174
		};

		/// <summary>
		/// The sub-mode goes in byte 5; in simulation that byte selects which axes thd_reset_xyza
		/// zeroes.
		/// </summary>
		public bool sendReset(int sub)
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				(byte)sub,
				CMD.RESET
			};
			return SendData(data);
		}

		public bool sendzCoordinate_gen2(int zn, int z, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.COORDINATEZ
			};
			// Z is negated before packing, so a request of 500 goes out as -500, little-endian in
			// bytes 0 to 3 (0x0C, 0xFE, 0xFF, 0xFF); unlike sendzCoordinate, zn is sent without
			// halving.
			z = -z;
			array[0] = (byte)z;
			array[1] = (byte)(z >> 8);
			array[2] = (byte)(z >> 16);
			array[3] = (byte)(z >> 24);
			array[4] = (byte)zn;
			// Speed is inverted into byte 5: 64 becomes 1 and 1 becomes 64, the mapping used by
			// most motion commands here.
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendzConstantSpeed_gen2(QnCommon.RunDirEn dir, int symbol, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.SPEEDZ
			};
			array[3] = (byte)dir;
			array[4] = (byte)symbol;
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendBreakVacuum(int zn, float delay)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.VACUUMBREAK
			};
			// The delay is scaled by ten and truncated, so 1.25 becomes 12, sent as a 16-bit value
			// in bytes 2 and 3.
			int tenths = (int)(delay * 10f);
			array[4] = (byte)zn;
			array[2] = (byte)tenths;
			array[3] = (byte)(tenths >> 8);
			return SendData(array);
		}

		public QnConnectionClass()
		{
			mFn = 0;
		}

		public QnConnectionClass(int comn, bool is_simulation)
		{
			mCno = comn;
			mIsSimulation = is_simulation;
			mFn = 0;
		}

		public int GetCno()
		{
			return mCno;
		}

		public void SetComType(int comtype)
		{
			mComType = comtype;
		}

		public int GetComType()
		{
			return mComType;
		}

		public void SetmFn(int fn)
		{
			mFn = fn;
		}

		public void SetPortName(string s)
		{
			mPortName = s;
		}

		public string GetPortName()
		{
			return mPortName;
		}

		/// <summary>
		/// In simulation the port name and baud rate are ignored and only a non-null port is
		/// required; the emulator worker starts instead of a port.
		/// </summary>
		public bool Open(string port, int baudrate)
		{
			if (port == null)
			{
				return false;
			}
			if (mIsSimulation)
			{
				open_simulation();
				return true;
			}
			try
			{
				// Fixed 8N1 framing at the given baud rate. Any failure while opening returns
				// false.
				mDev = new SerialPort(port, baudrate, Parity.None, 8, StopBits.One);
				// SerialPort accepts a new read buffer size only while closed, so this has to be
				// set before Open.
				mDev.ReadBufferSize = 8192;
				mDev.DataReceived += Com_DataReceived;
				mDev.ErrorReceived += Com_ErrorReceived;
				mDev.Open();
				return mDev.IsOpen;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Close()
		{
			// In simulation this only stops the worker; the worker clears the queue as it exits.
			if (mIsSimulation)
			{
				close_simulation();
			}
			else if (mDev != null && mDev.IsOpen)
			{
				mDev.Close();
			}
		}

		/// <summary>
		/// Drops pending bytes in both directions; in simulation only queued, unprocessed command
		/// bytes are discarded.
		/// </summary>
		public void ClearDataBuffer()
		{
			if (mIsSimulation)
			{
				clear_simulation();
			}
			else if (mDev != null && mDev.IsOpen)
			{
				mDev.DiscardInBuffer();
				mDev.DiscardOutBuffer();
			}
		}

		/// <summary>
		/// Runs on the SerialPort event thread and forwards whatever bytes are available at that
		/// moment, so one call may carry part of a reply or several replies; handlers must do their
		/// own framing.
		/// </summary>
		private void Com_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			byte[] array = new byte[mDev.BytesToRead];
			mDev.Read(array, 0, array.Length);
			if (DataReceived != null)
			{
				DataReceived(this, array, mCno, mFn);
			}
		}

		/// <summary>
		/// Forwards the bytes still waiting in the input buffer when a port error is reported,
		/// through ERRORReceived instead of DataReceived.
		/// </summary>
		private void Com_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
		{
			byte[] array = new byte[mDev.BytesToRead];
			mDev.Read(array, 0, array.Length);
			if (ERRORReceived != null)
			{
				ERRORReceived(this, array, mCno, mFn);
			}
		}

		private void LogMsg(object sender, string msg, int com)
		{
			if (LogMessage != null)
			{
				LogMessage(this, msg, com, mFn);
			}
		}

		/// <summary>
		/// Builds one log line from the header, a fixed label with the 1-based board number, and
		/// each byte as 0xNN; data {1, 255} gives "0x01, 0xFF, " before the newline.
		/// </summary>
		private void ShowLogMsg(object sender, string msgHead, byte[] data, int com)
		{
			string text = msgHead;
			text = text + "主板" + (com + 1) + ":  ";
			for (int i = 0; i < data.Length; i++)
			{
				text = text + "0x" + data[i].ToString("X2") + ", ";
			}
			text += Environment.NewLine;
			LogMsg(sender, text, com);
		}

		public void TestCom()
		{
			byte[] buffer = new byte[1]
			{
				85
			};
			while (true)
			{
				mDev.Write(buffer, 0, 1);
			}
		}

		/// <summary>
		/// Every builder ends here; the result only reports whether the bytes were written or
		/// queued, never whether the board answered.
		/// </summary>
		public bool SendData(byte[] data)
		{
			if (mIsSimulation)
			{
				// In simulation, frames shorter than 7 bytes are not queued but still report
				// success.
				if (data.Length >= 7)
				{
					send_simulation(data, data.Length);
				}
				return true;
			}
			if (mDev == null)
			{
				return false;
			}
			// Locking on the port keeps Write calls from different threads from overlapping, and
			// the null and IsOpen check is repeated inside the lock.
			lock (mDev)
			{
				if (mDev != null && mDev.IsOpen)
				{
					mDev.Write(data, 0, data.Length);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Sends a single zero byte, shorter than any command frame; in simulation nothing is
		/// queued and success is reported.
		/// </summary>
		public bool sendWrong()
		{
			if (mIsSimulation)
			{
				return true;
			}
			byte[] array = new byte[1];
			return SendData(array);
		}

		public bool sendMaxXYDistance(int fn)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.MAXXY
			};
			// The X and Y limits use the same 20-bit packing as sendxyCoordinate, and byte 5
			// carries the device type.
			array[0] = (byte)HW.mMaxX[fn];
			array[1] = (byte)(HW.mMaxX[fn] >> 8);
			array[2] = (byte)HW.mMaxY[fn];
			array[3] = (byte)(HW.mMaxY[fn] >> 8);
			// Byte 4 holds bits 16 to 19 of X in its high nibble and of Y in its low nibble; for X
			// = 0x2ABCD and Y = 0x10000 it is 0x21.
			array[4] = (byte)(HW.mMaxX[fn] >> 12 & 240 | (HW.mMaxY[fn] >> 16) & 15);
			array[5] = (byte)HW.mDeviceType;
			return SendData(array);
		}

		/// <summary>
		/// The Z limit for machine fn goes out as a 32-bit little-endian value in bytes 0 to 3.
		/// </summary>
		public bool sendMaxZDistance(int fn)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.MAXZ
			};
			array[0] = (byte)HW.mMaxZ[fn];
			array[1] = (byte)(HW.mMaxZ[fn] >> 8);
			array[2] = (byte)(HW.mMaxZ[fn] >> 16);
			array[3] = (byte)(HW.mMaxZ[fn] >> 24);
			return SendData(array);
		}

		/// <summary>
		/// Reuses the MAXXY command with the same limit in both the X and Y slots; byte 5 stays 0
		/// instead of carrying the device type.
		/// </summary>
		public bool sendMaxFLKTABXDistance()
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.MAXXY
			};
			array[0] = (byte)HW.mMaxFlkTabX;
			array[1] = (byte)(HW.mMaxFlkTabX >> 8);
			array[2] = (byte)HW.mMaxFlkTabX;
			array[3] = (byte)(HW.mMaxFlkTabX >> 8);
			array[4] = (byte)(HW.mMaxFlkTabX >> 12 & 240 | (HW.mMaxFlkTabX >> 16) & 15);
			return SendData(array);
		}

		public bool sendReset()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.RESET
			};
			return SendData(data);
		}

		/// <summary>
		/// Byte 0 is set to 1; in simulation STOP ends every running jog whatever the payload is.
		/// </summary>
		public bool SendStopMove()
		{
			byte[] data = new byte[7]
			{
				1,
				0,
				0,
				0,
				0,
				0,
				CMD.STOP
			};
			return SendData(data);
		}

		/// <summary>
		/// Before packing, each axis is mirrored against its limit when the matching bit of
		/// mRstConner is set; with bit 0 set and mMaxX at 300000, x 1000 is sent as 299000.
		/// </summary>
		public bool sendxyCoordinate(int x, int y, int speed)
		{
			if ((HW.mRstConner[mFn] & 1) == 1)
			{
				x = HW.mMaxX[mFn] - x;
			}
			if ((HW.mRstConner[mFn] & 2) == 2)
			{
				y = HW.mMaxY[mFn] - y;
			}
			// Device-specific speed trims happen before inversion: a speed of 20 on the first two
			// device types becomes 16 and is sent as 64 - 16 + 1 = 49; on the platform type only
			// speeds above 20 drop, by 15.
			if (HW.mDeviceType == DeviceType.isMIVEFEN_SMT_QIN || HW.mDeviceType == DeviceType.isMIVEFEN_SMT_NORTARA)
			{
				if (speed > 10)
				{
					speed -= 4;
				}
			}
			else if (HW.mDeviceType == DeviceType.isALRIZO_Platform && speed > 20)
			{
				speed -= 15;
			}
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.COORDINATEXY
			};
			array[0] = (byte)x;
			array[1] = (byte)(x >> 8);
			array[2] = (byte)y;
			array[3] = (byte)(y >> 8);
			// Coordinates are 20-bit: the low 16 bits of X sit in bytes 0 and 1, those of Y in
			// bytes 2 and 3, and both top nibbles share byte 4, so bits above 19 are lost.
			array[4] = (byte)(x >> 12 & 240 | (y >> 16) & 15);
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		/// <summary>
		/// Same packing as sendxyCoordinate, but with no corner mirroring and no device speed trim.
		/// </summary>
		public bool sendxyCoordinate_flktab(int x, int y, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.COORDINATE_FLKTABX
			};
			array[0] = (byte)x;
			array[1] = (byte)(x >> 8);
			array[2] = (byte)y;
			array[3] = (byte)(y >> 8);
			array[4] = (byte)(x >> 12 & 240 | (y >> 16) & 15);
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendxyConstantSpeed(QnCommon.MoveDirEn dir, int speed)
		{
			// The speed argument is replaced, so byte 5 always carries 64 - 64 + 1 = 1.
			speed = 64;
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.SPEEDXY
			};
			// The direction value holds X in its high nibble and Y in its low nibble, and a nibble
			// of 15 means -1, so 0xF1 gives x_dir -1 and y_dir 1.
			int x_dir = ((int)dir & 0xF0) >> 4;
			int y_dir = (int)dir & 0xF;
			if (x_dir == 15)
			{
				x_dir = -1;
			}
			if (y_dir == 15)
			{
				y_dir = -1;
			}
			// Mirrored axes swap -1 and 1 to match the mirroring in sendxyCoordinate; a direction
			// of 0 is left alone.
			if ((HW.mRstConner[mFn] & 1) == 1)
			{
				if (x_dir == -1)
				{
					x_dir = 1;
				}
				else if (x_dir == 1)
				{
					x_dir = -1;
				}
			}
			if ((HW.mRstConner[mFn] & 2) == 2)
			{
				if (y_dir == -1)
				{
					y_dir = 1;
				}
				else if (y_dir == 1)
				{
					y_dir = -1;
				}
			}
			// A direction of -1 is cast to 255; the simulator maps 255 back to -1.
			array[2] = (byte)x_dir;
			array[3] = (byte)y_dir;
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		/// <summary>
		/// Same direction decoding as sendxyConstantSpeed, but without mirroring and with the
		/// caller's speed kept.
		/// </summary>
		public bool sendxyConstantSpeed_flktab(QnCommon.MoveDirEn dir, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.COORDINATE_FLKTABX_CONST
			};
			int x_dir = ((int)dir & 0xF0) >> 4;
			int y_dir = (int)dir & 0xF;
			if (x_dir == 15)
			{
				x_dir = -1;
			}
			if (y_dir == 15)
			{
				y_dir = -1;
			}
			array[2] = (byte)x_dir;
			array[3] = (byte)y_dir;
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendzCoordinate(int zn, int z, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.COORDINATEZ
			};
			array[0] = (byte)z;
			array[1] = (byte)(z >> 8);
			array[2] = (byte)(z >> 16);
			array[3] = (byte)(z >> 24);
			// zn is halved, so 0 and 1 both send 0 while 2 and 3 send 1; in simulation this byte
			// is the index into m_z.
			array[4] = (byte)(zn / 2);
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendzCoordinateEx(int zn, int value, int speed, int mode)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.COORDINATEZ_EX
			};
			// For the listed device types, speeds above 10 drop by 2 before inversion, so 30 is
			// sent as 64 - 28 + 1 = 37.
			if (HW.mDeviceType == DeviceType.isMIVEFEN_SMT_QIN || HW.mDeviceType == DeviceType.isALRIZO_Platform || HW.mDeviceType == DeviceType.isMIVEFEN_SMT_NORTARA)
			{
				if (speed > 10)
				{
					speed -= 2;
				}
			}
			// Only the low 16 bits of value are sent; byte 2 is forced to 0 and byte 3 carries
			// mode.
			array[0] = (byte)value;
			array[1] = (byte)(value >> 8);
			array[2] = 0;
			array[3] = (byte)mode;
			array[4] = (byte)zn;
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendzConstantSpeed(QnCommon.RunDirEn dir, int symbol, int zspeed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.SPEEDZ
			};
			array[3] = (byte)dir;
			// symbol is halved as in sendzCoordinate, so it addresses the same Z index.
			array[4] = (byte)(symbol / 2);
			array[5] = (byte)(64 - zspeed + 1);
			return SendData(array);
		}

		public bool sendaCoordinate(int symbol, int a, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.COORDINATEA
			};
			array[0] = (byte)a;
			array[1] = (byte)(a >> 8);
			array[2] = (byte)(a >> 16);
			array[3] = (byte)(a >> 24);
			array[4] = (byte)symbol;
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendaConstantSpeed(QnCommon.RunDirEn dir, int symbol, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.SPEEDA
			};
			array[3] = (byte)dir;
			array[4] = (byte)symbol;
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendInBoard(int b_no, int psd, int section, int v)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.BOARDIN
			};
			array[4] = (byte)section;
			// psd uses a 1-to-9 inversion: psd 9 is sent as 1 and psd 1 as 9.
			array[5] = (byte)(9 - psd + 1);
			array[2] = (byte)b_no;
			array[3] = (byte)v;
			return SendData(array);
		}

		/// <summary>
		/// Same frame as the four-argument overload with section left at 0.
		/// </summary>
		public bool sendInBoard(int b_no, int psd, int v)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.BOARDIN
			};
			array[5] = (byte)(9 - psd + 1);
			array[2] = (byte)b_no;
			array[3] = (byte)v;
			return SendData(array);
		}

		public bool sendOutBoard(int b_no, int psd, int delay, bool useBTC)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.BOARDOUT
			};
			array[2] = (byte)b_no;
			array[3] = (byte)(useBTC ? 1 : 0);
			array[4] = (byte)delay;
			array[5] = (byte)(9 - psd + 1);
			return SendData(array);
		}

		public bool sendTrackConstantSpeed(int direction, int spd)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.RAILSPEED
			};
			array[4] = (byte)direction;
			array[5] = (byte)(64 - spd + 1);
			return SendData(array);
		}

		public bool sendTrackStopMove()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.RAILSTOP
			};
			return SendData(data);
		}

		public bool sendTrackCoordinate(int space, int direction, int spd)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.RAILCOORDINATE
			};
			array[0] = (byte)space;
			array[1] = (byte)(space >> 8);
			array[2] = (byte)(space >> 16);
			array[3] = (byte)(space >> 24);
			array[4] = (byte)direction;
			array[5] = (byte)(64 - spd + 1);
			return SendData(array);
		}

		public bool sendexetueplywood(int b_no, int sign)
		{
			// For these two device types nothing is sent and success is reported.
			if (HW.mDeviceType == DeviceType.isNordeVelDMZ || HW.mDeviceType == DeviceType.isNordeVelDMZ_Place)
			{
				return true;
			}
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.PLAYWOODEXETUE
			};
			array[4] = (byte)b_no;
			array[5] = (byte)sign;
			return SendData(array);
		}

		public bool readxyCoordinate()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.READXY
			};
			return SendData(data);
		}

		public bool readxyCoordinate_flktab()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.READ_FLKTABX
			};
			return SendData(data);
		}

		public bool readzCoordinate(int zn)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.READZ
			};
			// Same halving as sendzCoordinate, so reading head 3 asks for index 1.
			array[4] = (byte)(zn / 2);
			return SendData(array);
		}

		public bool readaCoordinate(int zn)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.READA
			};
			array[4] = (byte)zn;
			return SendData(array);
		}

		public bool sendSwitchfeeder(int materialno, int materialswith)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.ONOFFFEEDER
			};
			array[4] = (byte)materialno;
			array[5] = (byte)materialswith;
			return SendData(array);
		}

		public bool sendSwitchSMTready(int materialswith)
		{
			// When the machine asks for boards, a switch of 1 is sent as 0 and 0 as 1.
			if (HW.mIsAskBoardFromMachine)
			{
				materialswith = 1 - materialswith;
			}
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				57
			};
			array[5] = (byte)materialswith;
			// On the listed device types the command byte and byte 4 are replaced, so the switch
			// goes out through the feeder command instead.
			if (HW.mDeviceType == DeviceType.isMIVEFEN_SMT_QIN || HW.mDeviceType == DeviceType.isMIVEFEN_SMT_RALNORIX || HW.mDeviceType == DeviceType.isMIVEFEN_SMT_ZH || HW.mDeviceType == DeviceType.isMIVEFEN_SMT_NH || HW.mDeviceType == DeviceType.isALRIZO_Platform || HW.mDeviceType == DeviceType.isMIVEFEN_SMT_NORTARA)
			{
				array[6] = CMD.ONOFFFEEDER;
				array[4] = 66;
			}
			return SendData(array);
		}

		public bool sendSwitchMarkLED(int markledswith)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.ONOFFMARKLED
			};
			array[5] = (byte)markledswith;
			return SendData(array);
		}

		public bool sendSwitchMarkLEDiLL(int markledswith)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.ONOFFMARKLEDILL
			};
			array[5] = (byte)markledswith;
			return SendData(array);
		}

		public bool sendSwitchvacuum(int filterno, int filterswitch)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.ONOFFVACUUM
			};
			array[4] = (byte)filterno;
			array[5] = (byte)filterswitch;
			return SendData(array);
		}

		public bool sendLevelLED(int ledno, int ledlevel)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.LEDLEVEL
			};
			array[0] = (byte)ledlevel;
			array[1] = (byte)(ledlevel >> 8);
			array[2] = (byte)(ledlevel >> 16);
			array[3] = (byte)(ledlevel >> 24);
			array[4] = (byte)ledno;
			return SendData(array);
		}

		public bool sendHSLEDSW(bool sw)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.HSLEDSW
			};
			array[5] = (byte)(sw ? 1 : 0);
			return SendData(array);
		}

		public bool sendSwitchAlarmLamp(int lno, int alarmswith)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.ONOFFALARM
			};
			array[4] = (byte)lno;
			array[5] = (byte)alarmswith;
			return SendData(array);
		}

		public bool sendSwithBuzzer(int number, int buzzerswitch)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.ONOFFBUZZER
			};
			// number is not placed in the frame; only the switch value in byte 5 is sent.
			array[5] = (byte)buzzerswitch;
			return SendData(array);
		}

		public bool sendSwithXShootTest(int flag)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.TEST_XSHOOT
			};
			array[5] = (byte)flag;
			return SendData(array);
		}

		public bool sendReadVersion()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.READVERSION
			};
			return SendData(data);
		}

		public bool sendTrackDingban(bool en, int delay)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.TRACK_DINGBAN
			};
			array[0] = (byte)(en ? 1 : 0);
			// delay goes out as a 16-bit little-endian value in bytes 2 and 3, so 300 gives 0x2C
			// and 0x01.
			array[2] = (byte)(delay & 0xFF);
			array[3] = (byte)((delay >>8) & 0xFF);
			return SendData(array);
		}

		public bool sendTrackSpeed(int speed)
		{
			// A zero speed is raised to 1; unlike the motion commands, the value is sent as is,
			// not inverted.
			if (speed == 0)
			{
				speed = 1;
			}
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.PLAYWOODSPEED
			};
			array[5] = (byte)speed;
			return SendData(array);
		}

		public bool sendTrackDelay(int delay_l, int delay_m, int delay_r)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.PLAYWOODDELAY
			};
			array[2] = (byte)delay_l;
			array[3] = (byte)delay_m;
			array[4] = (byte)delay_r;
			return SendData(array);
		}

		public bool sendTrackDelay(int delay)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.PLAYWOODDELAY
			};
			// This overload puts the single delay in byte 5, while the three-delay overload uses
			// bytes 2 to 4.
			array[5] = (byte)delay;
			return SendData(array);
		}

		public bool readPlayWoodState()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.PLAYWOODSTATE
			};
			return SendData(data);
		}

		public bool sendBuzzerOnOff(int flag)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.ONOFFBUZZER
			};
			array[5] = (byte)flag;
			return SendData(array);
		}

		public bool sendFNOFB(int fno_fb)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.FNO_FB
			};
			array[5] = (byte)fno_fb;
			return SendData(array);
		}

		public bool sendTabOnly(int en, int tab, int delay, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.TAB_ONLY
			};
			array[0] = (byte)en;
			array[3] = (byte)tab;
			array[4] = (byte)delay;
			// Same 1-to-9 inversion as psd in sendInBoard.
			array[5] = (byte)(9 - speed + 1);
			return SendData(array);
		}

		public bool readOpenShapeStatus()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				208
			};
			return SendData(data);
		}

		public bool readFeederGoodbyeStatus()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				209
			};
			return SendData(data);
		}

		public bool send_transfer_smttaskrun(int flag)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.TRANSFER_TASKRUN
			};
			array[5] = (byte)flag;
			return SendData(array);
		}

		public bool send_transfer_smtdone(int page, int flag)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.TRANSFER_SMTDONE
			};
			array[4] = (byte)page;
			array[5] = (byte)flag;
			return SendData(array);
		}

		public bool send_transfer_plateempty(int flag)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.TRANSFER_PLATE_EMPTY
			};
			array[5] = (byte)flag;
			return SendData(array);
		}

		public bool sendTran3Speed(int fno, int speed)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.PLAYWOODSPEED
			};
			array[4] = (byte)fno;
			// Uses the 64-step inversion, unlike sendTrackSpeed, which sends a raw value under the
			// same command code.
			array[5] = (byte)(64 - speed + 1);
			return SendData(array);
		}

		public bool sendTran3Delay(int fno, int delay)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.PLAYWOODDELAY
			};
			array[4] = (byte)fno;
			array[5] = (byte)delay;
			return SendData(array);
		}

		public bool sendTran3Move(int fno, int dir, bool onoff)
		{
			// onoff picks the command code, BOARDIN for true and BOARDOUT for false, with dir in
			// byte 3 and fno in byte 4.
			byte command = onoff ? CMD.BOARDIN : CMD.BOARDOUT;
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				(byte)dir,
				(byte)fno,
				0,
				command
			};
			return SendData(data);
		}

		public bool sendTran3Run(int fno, bool onoff)
		{
			// Reuses the rail speed command, with fno in byte 4 and 1 or 0 in byte 5 in place of
			// an inverted speed.
			byte state = (byte)(onoff ? 1 : 0);
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				(byte)fno,
				state,
				CMD.RAILSPEED
			};
			return SendData(data);
		}

		public bool send_tran4_smt_finish(int board, int flag)
		{
			// board 0 selects the A finish code; every other value selects B.
			byte command = board == 0 ? CMD.TRAN4_A_FINISH : CMD.TRAN4_B_FINISH;
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				(byte)flag,
				command
			};
			return SendData(data);
		}

		public bool send_loukong_enable(int flag, bool is_sanduanshi)
		{
			byte command = is_sanduanshi ? (byte)65 : (byte)80;
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				(byte)flag,
				command
			};
			return SendData(data);
		}

		public bool send_loukong_setstate(int pw_in1, int pw_smt, int pw_out)
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				(byte)pw_in1,
				(byte)pw_smt,
				(byte)pw_out,
				82
			};
			return SendData(data);
		}

		public bool send_loukong_setstate_dsq(int pw_in, int pw_smt0, int pw_emp, int pw_smt1, int pw_out)
		{
			byte[] data = new byte[7]
			{
				0,
				(byte)pw_in,
				(byte)pw_smt0,
				(byte)pw_emp,
				(byte)pw_smt1,
				(byte)pw_out,
				82
			};
			return SendData(data);
		}

		public bool send_loukong_clearS3()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				81
			};
			return SendData(data);
		}

		public bool send_trackspeedbase(int speedbase, int releasepcbdelay)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				60
			};
			// Both values go out little-endian: speedbase fills bytes 0 to 3 and the low 16 bits
			// of the delay fill bytes 4 and 5.
			array[0] = (byte)(speedbase & 0xFF);
			array[1] = (byte)((speedbase >> 8) & 0xFF);
			array[2] = (byte)((speedbase >> 16) & 0xFF);
			array[3] = (byte)((speedbase >> 24) & 0xFF);
			array[4] = (byte)(releasepcbdelay & 0xFF);
			array[5] = (byte)((releasepcbdelay >> 8) & 0xFF);
			return SendData(array);
		}

		/// <summary>
		/// Scales v out of 64 onto max_speed, then clamps to [1, max_speed]; v 32 with max_speed
		/// 100 gives 50, v 0 gives 1 and v 128 gives 100.
		/// </summary>
		public int standard_speed(int v, int max_speed)
		{
			int speed = (int)((float)v * max_speed / 64f);
			if (speed <= 0)
			{
				speed = 1;
			}
			if (speed > max_speed)
			{
				speed = max_speed;
			}
			return speed;
		}

		public bool send_inboard_mode(int mode)
		{
			byte[] data = new byte[7]
			{
				(byte)mode,
				0,
				0,
				0,
				0,
				0,
				CMD.INBORAD_MODE
			};
			return SendData(data);
		}

		public bool send_inboard_reset()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				CMD.INBORAD_RESET
			};
			return SendData(data);
		}

		public bool read_railwidth()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				237
			};
			return SendData(data);
		}

		public bool send_security_data(int data)
		{
			byte[] array = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				112
			};
			// The value is sent little-endian in bytes 0 to 3.
			array[0] = (byte)(data & 0xFF);
			array[1] = (byte)((data >> 8) & 0xFF);
			array[2] = (byte)((data >> 16) & 0xFF);
			array[3] = (byte)((data >> 24) & 0xFF);
			return SendData(array);
		}

		public bool read_security_data()
		{
			byte[] data = new byte[7]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				240
			};
			return SendData(data);
		}

		public bool sendIxnovia_Scan()
		{
			byte[] data = new byte[3]
			{
				60,
				32,
				62
			};
			return SendData(data);
		}

		public bool sendIxnovia_datatoNext(string a)
		{
			// Frame length follows the encoded string, and the bytes depend on the runtime's
			// Encoding.Default.
			byte[] data = Encoding.Default.GetBytes(a);
			return SendData(data);
		}

		public bool sendIxnoVia_ask_ismount()
		{
			byte[] data = new byte[7]
			{
				1,
				0,
				0,
				0,
				0,
				0,
				CMD.OEM_IXNOVIA_CMD0
			};
			return SendData(data);
		}

		/// <summary>
		/// Resets the emulator state and starts the worker; an existing queue object is kept, but
		/// the mutex and the position arrays are replaced.
		/// </summary>
		private void open_simulation()
		{
			if (QUEUE_CMD == null)
			{
				QUEUE_CMD = new Queue<byte>();
			}
			mutex_queue = new Mutex();
			is_queue_run = false;
			m_z = new int[8];
			m_a = new int[8];
			m_x = 0;
			m_y = 0;
			for (int i = 0; i < 8; i++)
			{
				m_z[i] = 0;
				m_a[i] = 0;
			}
			Thread.Sleep(10);
			Thread thread = new Thread(thd_simulation);
			thread.IsBackground = true;
			thread.Start();
		}

		private void close_simulation()
		{
			// Waiting 10 ms covers at least one 5 ms polling interval of the worker loop.
			is_queue_run = false;
			Thread.Sleep(10);
		}

		private void clear_simulation()
		{
			mutex_queue.WaitOne();
			QUEUE_CMD.Clear();
			mutex_queue.ReleaseMutex();
		}

		private void send_simulation(byte[] data, int data_len)
		{
			mutex_queue.WaitOne();
			for (int i = 0; i < data_len; i++)
			{
				QUEUE_CMD.Enqueue(data[i]);
			}
			mutex_queue.ReleaseMutex();
		}

		/// <summary>
		/// Polls every 5 ms and processes frames once at least seven bytes are waiting; on exit any
		/// leftover bytes are dropped.
		/// </summary>
		private void thd_simulation()
		{
			is_queue_run = true;
			while (is_queue_run)
			{
				if (QUEUE_CMD.Count >= 7)
				{
					simulation_process_cmd();
				}
				if (!is_queue_run)
				{
					break;
				}
				Thread.Sleep(5);
			}
			QUEUE_CMD.Clear();
		}

		/// <summary>
		/// Takes frames off the queue seven bytes at a time and acts on byte 6, the command code;
		/// replies are 6-byte frames starting with an RTN code. Moves, jogs and resets run on their
		/// own background threads, so this loop never waits for them, and unrecognised commands are
		/// dropped without a reply.
		/// </summary>
		private void simulation_process_cmd()
		{
			while (QUEUE_CMD.Count >= 7)
			{
				byte[] array = new byte[7];
				mutex_queue.WaitOne();
				// A clear may have emptied the queue since the count was checked.
				if (QUEUE_CMD.Count < 7)
				{
					mutex_queue.ReleaseMutex();
					break;
				}
				for (int i = 0; i < 7; i++)
				{
					array[i] = QUEUE_CMD.Dequeue();
				}
				mutex_queue.ReleaseMutex();
				byte[] data = new byte[6];
				switch (array[6])
				{
				case CMD.READVERSION:
				{
					data[0] = RTN.READVERSION;
					data[1] = 21;
					data[2] = 1;
					data[3] = 25;
					data[4] = 0;
					data[5] = sim_comtype[mCno];
					if (DataReceived != null)
					{
						DataReceived(this, data, mCno, mFn);
					}
					break;
				}
				case CMD.RESET:
				{
					int sub = array[5];
					new Thread(thd_reset_xyza)
					{
						IsBackground = true
					}.Start(sub);
					break;
				}
				case CMD.MAXXY:
					// Reverses the 20-bit packing of sendxyCoordinate: the high nibble of byte 4
					// shifted left by 12 restores X bits 16 to 19, so 0x20 becomes 0x20000.
					max_x = (array[0] | (array[1] << 8) | ((array[4] & 0xF0) << 12));
					max_y = (array[2] | (array[3] << 8) | ((array[4] & 0xF) << 16));
					break;
				case CMD.MAXZ:
					max_z = (array[0] | (array[1] << 8) | (array[2] << 16) | (array[3] << 24));
					break;
				case CMD.COORDINATEXY:
				{
					coordinate_obj target = default(coordinate_obj);
					target.mode = 0;
					target.x = (array[0] | (array[1] << 8) | ((array[4] & 0xF0) << 12));
					target.y = (array[2] | (array[3] << 8) | ((array[4] & 0xF) << 16));
					// The speed byte is still inverted, so a requested speed of 64 arrives as 1
					// and gives a 0 ms delay in thd_coordinate_xyza, while speed 1 arrives as 64
					// and waits 32 ms.
					target.speed = array[5];
					new Thread(thd_coordinate_xyza)
					{
						IsBackground = true
					}.Start(target);
					break;
				}
				case CMD.COORDINATEZ:
				{
					coordinate_obj target = default(coordinate_obj);
					target.mode = 1;
					target.zno = array[4];
					target.z = (array[0] | (array[1] << 8) | (array[2] << 16) | (array[3] << 24));
					target.speed = array[5];
					new Thread(thd_coordinate_xyza)
					{
						IsBackground = true
					}.Start(target);
					break;
				}
				case CMD.COORDINATEA:
				{
					coordinate_obj target = default(coordinate_obj);
					target.mode = 2;
					target.zno = array[4];
					target.a = (array[0] | (array[1] << 8) | (array[2] << 16) | (array[3] << 24));
					target.speed = array[5];
					new Thread(thd_coordinate_xyza)
					{
						IsBackground = true
					}.Start(target);
					break;
				}
				case CMD.SPEEDXY:
				{
					constant_obj jog = default(constant_obj);
					jog.mode = 0;
					// 255, the byte form of -1, is turned back into -1; any other byte is used
					// directly as the step multiplier.
					jog.x_dir = ((array[2] != byte.MaxValue) ? array[2] : (-1));
					jog.y_dir = ((array[3] != byte.MaxValue) ? array[3] : (-1));
					jog.speed = array[5];
					new Thread(thd_constant_xyza)
					{
						IsBackground = true
					}.Start(jog);
					break;
				}
				case CMD.SPEEDZ:
				{
					constant_obj jog = default(constant_obj);
					jog.mode = 1;
					jog.zno = array[4];
					jog.z_dir = ((array[3] != byte.MaxValue) ? array[3] : (-1));
					jog.speed = array[5];
					// Records the sign of the head's Z at jog start (positive 1, negative -1, zero
					// 0); in generation 0, thd_constant_xyza uses it to stop the jog at zero.
					jog.z_state = ((m_z[jog.zno] != 0) ? ((m_z[jog.zno] <= 0) ? (-1) : 1) : 0);
					new Thread(thd_constant_xyza)
					{
						IsBackground = true
					}.Start(jog);
					break;
				}
				case CMD.SPEEDA:
				{
					constant_obj jog = default(constant_obj);
					jog.mode = 2;
					jog.zno = array[4];
					jog.a_dir = ((array[3] != byte.MaxValue) ? array[3] : (-1));
					jog.speed = array[5];
					new Thread(thd_constant_xyza)
					{
						IsBackground = true
					}.Start(jog);
					break;
				}
				case CMD.STOP:
					// Clears the shared flag, ending every jog thread at its next check; absolute
					// moves already started are not affected.
					is_run_constant_xyza = false;
					break;
				}
			}
		}

		/// <summary>
		/// After 5 ms, zeroes simulated positions and replies RESETOK with a sub code in byte 1:
		/// ALL and XY both zero X, Y and every Z and A, while ZA zeroes only Z and A. Any other sub
		/// value produces no reply.
		/// </summary>
		private void thd_reset_xyza(object o)
		{
			int sub = (int)o;
			byte[] array = new byte[6];
			if (sub == CMD.RESET_PARA_ALL)
			{
				Thread.Sleep(5);
				array[0] = RTN.RESETOK;
				array[1] = 0;
				m_x = 0;
				m_y = 0;
				for (int i = 0; i < 8; i++)
				{
					m_z[i] = 0;
					m_a[i] = 0;
				}
				if (DataReceived != null)
				{
					DataReceived(this, array, mCno, mFn);
				}
			}
			else if (sub == CMD.RESET_PARA_XY)
			{
				Thread.Sleep(5);
				array[0] = RTN.RESETOK;
				array[1] = 2;
				m_x = 0;
				m_y = 0;
				for (int j = 0; j < 8; j++)
				{
					m_z[j] = 0;
					m_a[j] = 0;
				}
				if (DataReceived != null)
				{
					DataReceived(this, array, mCno, mFn);
				}
			}
			else if (sub == CMD.RESET_PARA_ZA)
			{
				Thread.Sleep(5);
				array[0] = RTN.RESETOK;
				array[1] = 1;
				for (int k = 0; k < 8; k++)
				{
					m_z[k] = 0;
					m_a[k] = 0;
				}
				if (DataReceived != null)
				{
					DataReceived(this, array, mCno, mFn);
				}
			}
		}

		private void thd_coordinate_xyza(object o)
		{
			// Each move jumps straight to the clamped target after waiting half the inverted speed
			// byte in milliseconds, then sends one reply.
			coordinate_obj target = (coordinate_obj)o;
			byte[] array = new byte[6];
			switch (target.mode)
			{
			case 0:
				Thread.Sleep(target.speed / 2);
				if (target.x < 0)
				{
					target.x = 0;
				}
				if (target.x > max_x)
				{
					target.x = max_x;
				}
				if (target.y < 0)
				{
					target.y = 0;
				}
				if (target.y > max_y)
				{
					target.y = max_y;
				}
				m_x = target.x;
				m_y = target.y;
				array[0] = RTN.COORDINATEXY;
				array[2] = (byte)(m_x & 0xFF);
				array[3] = (byte)((m_x >> 8) & 0xFF);
				array[4] = (byte)(m_y & 0xFF);
				array[5] = (byte)((m_y >> 8) & 0xFF);
				// The reply layout differs from the command: bytes 2 to 5 carry the low 16 bits of
				// X then Y, and byte 1 packs X bits 16 to 19 in its high nibble and Y's in its low
				// nibble.
				array[1] = (byte)(((m_x >> 16) << 4) & 0xF0 | ((m_y >> 16) & 0xF));
				if (DataReceived != null)
				{
					DataReceived(this, array, mCno, mFn);
				}
				break;
			case 1:
				Thread.Sleep(target.speed / 2);
				// Generation 0 clamps Z to [-max_z, max_z] and generation 2 to [-max_z, 0]; any
				// other generation keeps the target as sent.
				if (HW.mSmtGenerationNo == 0)
				{
					if (target.z > max_z)
					{
						target.z = max_z;
					}
					else if (target.z < -max_z)
					{
						target.z = -max_z;
					}
				}
				else if (HW.mSmtGenerationNo == 2)
				{
					if (target.z < -max_z)
					{
						target.z = -max_z;
					}
					else if (target.z > 0)
					{
						target.z = 0;
					}
				}
				m_z[target.zno] = target.z;
				array[0] = RTN.COORDINATEZ;
				array[2] = (byte)(m_z[target.zno] & 0xFF);
				array[3] = (byte)((m_z[target.zno] >> 8) & 0xFF);
				array[4] = (byte)((m_z[target.zno] >> 16) & 0xFF);
				array[5] = (byte)((m_z[target.zno] >> 24) & 0xFF);
				array[1] = (byte)target.zno;
				if (DataReceived != null)
				{
					DataReceived(this, array, mCno, mFn);
				}
				break;
			case 2:
				Thread.Sleep(target.speed / 2);
				// A is wrapped once by 25600: 26000 becomes 400 and -25600 becomes 0, but 60000
				// only drops to 34400.
				if (target.a >= 25600)
				{
					target.a -= 25600;
				}
				else if (target.a <= -25600)
				{
					target.a += 25600;
				}
				m_a[target.zno] = target.a;
				array[0] = RTN.COORDINATEA;
				array[2] = (byte)(m_a[target.zno] & 0xFF);
				array[3] = (byte)((m_a[target.zno] >> 8) & 0xFF);
				array[4] = (byte)((m_a[target.zno] >> 16) & 0xFF);
				array[5] = (byte)((m_a[target.zno] >> 24) & 0xFF);
				array[1] = (byte)target.zno;
				if (DataReceived != null)
				{
					DataReceived(this, array, mCno, mFn);
				}
				break;
			}
		}

		/// <summary>
		/// Steps the chosen axis until STOP clears is_run_constant_xyza, sending a position reply
		/// after each step; X and Y move 100 per step, Z and A move 50.
		/// </summary>
		private void thd_constant_xyza(object o)
		{
			constant_obj jog = (constant_obj)o;
			byte[] array = new byte[6];
			is_run_constant_xyza = true;
			while (is_run_constant_xyza)
			{
				switch (jog.mode)
				{
				case 0:
				{
					// X and Y advance 100 per step in the decoded direction and are clamped to [0,
					// max], so a jog parks at an edge and keeps replying the same position.
					int x = m_x + jog.x_dir * 100;
					int y = m_y + jog.y_dir * 100;
					if (x < 0)
					{
						x = 0;
					}
					if (x > max_x)
					{
						x = max_x;
					}
					if (y < 0)
					{
						y = 0;
					}
					if (y > max_y)
					{
						y = max_y;
					}
					m_x = x;
					m_y = y;
					array[0] = RTN.COORDINATEXY;
					array[2] = (byte)(m_x & 0xFF);
					array[3] = (byte)((m_x >> 8) & 0xFF);
					array[4] = (byte)(m_y & 0xFF);
					array[5] = (byte)((m_y >> 8) & 0xFF);
					array[1] = (byte)(((m_x >> 16) << 4) & 0xF0 | ((m_y >> 16) & 0xF));
					if (DataReceived != null)
					{
						DataReceived(this, array, mCno, mFn);
					}
					break;
				}
				case 1:
				{
					// In generation 0 a jog cannot cross zero from the side it started on: from z
					// 30 with direction -1, the next value -20 is held at 0; the usual max_z clamp
					// follows.
					int z = m_z[jog.zno] + jog.z_dir * 50;
					if (HW.mSmtGenerationNo == 0)
					{
						if (jog.z_state > 0)
						{
							if (z < 0)
							{
								z = 0;
							}
						}
						else if (jog.z_state < 0 && z > 0)
						{
							z = 0;
						}
						if (z > max_z)
						{
							z = max_z;
						}
						else if (z < -max_z)
						{
							z = -max_z;
						}
					}
					else if (HW.mSmtGenerationNo == 2)
					{
						// Generation 2 keeps Z within [-max_z, 0], as absolute moves do.
						if (z > 0)
						{
							z = 0;
						}
						else if (z < -max_z)
						{
							z = -max_z;
						}
					}
					m_z[jog.zno] = z;
					array[0] = RTN.COORDINATEZ;
					array[2] = (byte)(m_z[jog.zno] & 0xFF);
					array[3] = (byte)((m_z[jog.zno] >> 8) & 0xFF);
					array[4] = (byte)((m_z[jog.zno] >> 16) & 0xFF);
					array[5] = (byte)((m_z[jog.zno] >> 24) & 0xFF);
					array[1] = (byte)jog.zno;
					if (DataReceived != null)
					{
						DataReceived(this, array, mCno, mFn);
					}
					break;
				}
				case 2:
				{
					int a = m_a[jog.zno] + jog.a_dir * 50;
					if (a >= 25600)
					{
						a -= 25600;
					}
					else if (a <= -25600)
					{
						a += 25600;
					}
					m_a[jog.zno] = a;
					array[0] = RTN.COORDINATEA;
					array[2] = (byte)(m_a[jog.zno] & 0xFF);
					array[3] = (byte)((m_a[jog.zno] >> 8) & 0xFF);
					array[4] = (byte)((m_a[jog.zno] >> 16) & 0xFF);
					array[5] = (byte)((m_a[jog.zno] >> 24) & 0xFF);
					array[1] = (byte)jog.zno;
					if (DataReceived != null)
					{
						DataReceived(this, array, mCno, mFn);
					}
					break;
				}
				}
				// Checked again so that a STOP arriving during the step does not cost another
				// sleep.
				if (!is_run_constant_xyza)
				{
					break;
				}
				// With speed byte 1 this waits 10 ms per step; with 64 it waits 640 ms.
				Thread.Sleep(10 * jog.speed);
			}
		}
	}
}
