/*
 * Drives the controller link in simulation and checks the frames it produces. The constructor sets
 * fixed HW limits, opens a fresh link for each test and queues every frame reported through
 * DataReceived; Next takes one frame with a two-second timeout, and Dispose closes the link.
 * Queued reads the command queue of a second link that is never opened, so the exact bytes a send
 * method queues can be compared. Position joins a reply's split coordinate fields back into one
 * number.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using BELVINOR;
using EVDANO;
using Xunit;

namespace Tests.BELVINOR
{
    public class QnConnectionClassTests : IDisposable
    {
        private readonly QnConnectionClass link = new QnConnectionClass(0, true);
        private readonly BlockingCollection<byte[]> frames = new BlockingCollection<byte[]>();

        public QnConnectionClassTests()
        {
            // These limits are shared statics; the Z limit of 5000 is the bound a later Z move is
            // held to.
            HW.mMaxX = new[] { 200000 };
            HW.mMaxY = new[] { 150000 };
            HW.mMaxZ = new[] { 5000 };
            // One test sets this to 1 so that X is sent mirrored against the X limit.
            HW.mRstConner = new[] { 0 };
            HW.mDeviceType = DeviceType.HW_6;
            HW.mSmtGenerationNo = 0;
            // The simulation reuses a frame's buffer for its next frame, so each is copied.
            link.DataReceived += (sender, data, com, fn) => frames.Add((byte[])data.Clone());
            Assert.True(link.Open("SIMULATION", 115200));
        }

        public void Dispose()
        {
            link.Close();
        }

        private byte[] Next()
        {
            byte[] frame;
            // Fails the test instead of blocking when the simulation sends nothing within 2000 ms.
            Assert.True(frames.TryTake(out frame, 2000), "no reply from the simulated controller");
            return frame;
        }

        /// <summary>
        /// Reads bytes low and low+1 as a little-endian 16-bit value and puts high16 above it.
        /// Bytes 0x70 0x11 with a high part of 1 give 0x11170 = 70000.
        /// </summary>
        private static int Position(byte[] frame, int low, int high16)
        {
            return frame[low] | frame[low + 1] << 8 | high16 << 16;
        }

        // Frames as SendData queues them for the simulated controller, on a link whose worker
        // never runs.
        private static byte[] Queued(Func<QnConnectionClass, bool> send)
        {
            // The queue and the mutex are supplied here because this link is never opened.
            QnConnectionClass idle = new QnConnectionClass(0, true) { QUEUE_CMD = new Queue<byte>(), mutex_queue = new Mutex() };
            Assert.True(send(idle));
            // Returns the whole queue in order, which is the single frame the send call queued.
            return idle.QUEUE_CMD.ToArray();
        }

        [Fact]
        public void VersionAndResetRepliesFollowTheSubCode()
        {
            link.sendReadVersion();
            // The simulated controller answers the version request with this fixed six-byte frame.
            Assert.Equal("80-15-01-19-00-A0", BitConverter.ToString(Next()));

            // The limit requests produce no frame of their own, so each Next below takes the reply
            // to a move or a reset.
            link.sendMaxXYDistance(0);
            link.sendMaxZDistance(0);
            link.sendxyCoordinate(1000, 2000, 64);
            Next();
            link.sendzCoordinate(0, 300, 64);
            Next();

            // Sub-code 1 zeroes only Z and leaves X at 1000; sub-code 0 then zeroes X and Y. The
            // reply echoes the sub-code in its second byte.
            link.sendReset(1);
            Assert.Equal(new byte[] { 127, 1, 0, 0, 0, 0 }, Next());
            Assert.Equal(0, link.m_z[0]);
            Assert.Equal(1000, link.m_x);

            link.sendReset(0);
            Assert.Equal(new byte[] { 127, 0, 0, 0, 0, 0 }, Next());
            Assert.Equal(0, link.m_x);
            Assert.Equal(0, link.m_y);
        }

        [Fact]
        public void PointMovesReplyWithTheNewPositionWithinTheLimits()
        {
            link.sendMaxXYDistance(0);
            link.sendMaxZDistance(0);

            link.sendxyCoordinate(70000, 2000, 64);
            byte[] xy = Next();
            Assert.Equal(96, xy[0]);
            // 70000 needs 17 bits, so X's top bits sit in the high nibble of byte 1 and Y's in the
            // low nibble.
            Assert.Equal(70000, Position(xy, 2, xy[1] >> 4));
            Assert.Equal(2000, Position(xy, 4, xy[1] & 0xF));
            Assert.Equal(70000, link.m_x);
            Assert.Equal(2000, link.m_y);

            // A Z request of 9000 is above the Z limit and is both answered and stored as 5000, a
            // 32-bit value from byte 2.
            link.sendzCoordinate(0, 9000, 64);
            byte[] z = Next();
            Assert.Equal(98, z[0]);
            Assert.Equal(5000, BitConverter.ToInt32(z, 2));
            Assert.Equal(5000, link.m_z[0]);

            // The A reply also carries a 32-bit value from byte 2, and the link stores it under
            // the axis index given, here 1.
            link.sendaCoordinate(1, 26000, 64);
            Assert.Equal(400, BitConverter.ToInt32(Next(), 2));
            Assert.Equal(400, link.m_a[1]);
        }

        [Fact]
        public void JogSendsPositionFramesUntilStopAndCloseStopsTheWorker()
        {
            link.sendMaxXYDistance(0);
            // The jog keeps sending position frames, and at speed 10 consecutive frames are 100
            // apart in X.
            link.sendxyConstantSpeed(QnCommon.MoveDirEn.XPositive, 10);
            int first = Position(Next(), 2, 0);
            int second = Position(Next(), 2, 0);
            Assert.Equal(first + 100, second);

            link.SendStopMove();
            // Frames still in flight at the stop are drained after a pause; the second pause shows
            // that no more follow.
            Thread.Sleep(100);
            while (frames.TryTake(out _)) { }
            Thread.Sleep(100);
            Assert.Empty(frames);

            // After Close the queue worker has stopped, so a new request gets no reply and
            // is_queue_run is false.
            link.Close();
            Thread.Sleep(20);
            link.sendReadVersion();
            Thread.Sleep(100);
            Assert.Empty(frames);
            Assert.False(link.is_queue_run);
        }

        [Fact]
        public void MoveFramesCarryTwentyBitCoordinatesAndTheInvertedSpeed()
        {
            // With mRstConner 1, X goes out as the X limit minus the value: 200000 - 0x1033B is
            // sent as 0x1033B. That gives low bytes 3B 03, Y 0x12345 gives 45 23, and both top
            // nibbles of 1 share the byte 0x11. Speed 30 is sent as 35, and 96 ends the frame, the
            // same code the XY reply starts with.
            HW.mRstConner = new[] { 1 };
            Assert.Equal(new byte[] { 0x3B, 0x03, 0x45, 0x23, 0x11, 35, 96 },
                Queued(l => l.sendxyCoordinate(200000 - 0x1033B, 0x12345, 30)));
        }

        [Fact]
        public void TrackFramesCarryDistanceDirectionAndSpeed()
        {
            // 10000 = 0x2710 is sent as a little-endian 32-bit value, followed by direction 1, 55
            // for speed 10, and 52.
            Assert.Equal(new byte[] { 0x10, 0x27, 0, 0, 1, 55, 52 },
                Queued(l => l.sendTrackCoordinate(10000, 1, 10)));
        }

        [Fact]
        public void SwitchFramesCarryChannelAndState()
        {
            // Four zero bytes come first, then channel 3, state 1 and the code 65.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 3, 1, 65 }, Queued(l => l.sendSwitchvacuum(3, 1)));
        }
    }
}
