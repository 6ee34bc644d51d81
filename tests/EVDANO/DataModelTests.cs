/*
 * Checks the machine data model: the sizes of default-built settings, BinaryFormatter round trips,
 * copy constructors whose copies must not share mutable parts with their source, display text that
 * follows the language and is parsed back by HistoryReback, mount statistics, lookup tables that
 * must match their enums in length, and coordinate arithmetic. RoundTrip serializes to memory and
 * reads the result back, so any type in the graph that cannot be serialized fails there. Some
 * tests set HW statics that the constructors read.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using EVDANO;
using Xunit;

namespace Tests.EVDANO
{
    public class DataModelTests
    {
        private static T RoundTrip<T>(T value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, value);
                // Rewinds the stream so that Deserialize starts at the first byte written.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void DefaultSettingsBuildAndSurviveABinaryRoundTrip()
        {
            // USR3 entries size mHeightToPCB from this static, so 6 here gives six heights.
            HW.mZnNum = new[] { 6 };
            // With 2 passed, the project has three USR3 entries and takes its description from
            // STR.DESCRPT[2].
            USR_PRJ_EX_DATA project = new USR_PRJ_EX_DATA(2);
            Assert.Equal(3, project.USR3.Length);
            Assert.Equal(6, project.USR3[0].mHeightToPCB.Length);
            Assert.Equal(STR.DESCRPT[2], project.USR3[0].mPcbDescription);
            Assert.NotNull(new USR2_DATA());
            Assert.NotNull(new USR_DATA().mSlotBoard);

            // Changes to a nested array entry and to a mark's coordinate must survive the round
            // trip.
            project.USR3[1].mArrayPCBRow = 4;
            project.USR3[2].mMark[1].AddXY(12, -3);
            USR_PRJ_EX_DATA loaded = RoundTrip(project);
            Assert.Equal(4, loaded.USR3[1].mArrayPCBRow);
            Assert.Equal(-3, loaded.USR3[2].mMark[1].Y);
            Assert.Equal(project.SW_VERSION, loaded.SW_VERSION);
        }

        [Fact]
        public void ChangingACopyLeavesItsSourceAsItWas()
        {
            MARK_PARA mark = new MARK_PARA();
            mark.cvlist.Add(new CvPoint(3, 4));
            mark.brightness = 10;
            mark.lightlevel[2] = 7;
            // The copy needs its own cvlist and mMark: replacing a list item in the copy and
            // moving its mark leave the source at (3, 4) and zero.
            MARK_PARA markCopy = new MARK_PARA(mark);
            Assert.Equal(10, markCopy.brightness);
            Assert.Equal(7, markCopy.lightlevel[2]);
            markCopy.cvlist[0] = new CvPoint(9, 9);
            markCopy.mMark.AddXY(5, 5);
            Assert.Equal(new CvPoint(3, 4), mark.cvlist[0]);
            Assert.True(mark.mMark.IsZeroXY());

            ChipBoardElement chip = new ChipBoardElement(2);
            chip.Stacktype = ProviderType.Plate;
            // The copy keeps Stacktype, and later changes to the copy's RealCo and Stacktype do
            // not reach the source.
            ChipBoardElement chipCopy = new ChipBoardElement(chip);
            chipCopy.RealCo.X = 100;
            chipCopy.Stacktype = ProviderType.Vibra;
            Assert.Equal(0, chip.RealCo.X);
            Assert.Equal(ProviderType.Plate, chip.Stacktype);
            Assert.Equal(ProviderType.Plate, new ChipBoardElement(chip).Stacktype);

            ChipCategoryElement category = new ChipCategoryElement(2) { IsPricise = true, collectdelta = 1.5f, threshold = 90 };
            ChipCategoryElement categoryCopy = new ChipCategoryElement(category);
            Assert.True(categoryCopy.IsPricise);
            Assert.Equal(1.5f, categoryCopy.collectdelta);
            Assert.Equal(90, categoryCopy.threshold);

            StackElement stack = new StackElement();
            stack.scanR = 80;
            stack.mAutoPixXY.scanr = 30;
            StackElement stackCopy = new StackElement(stack);
            Assert.Equal(80, stackCopy.scanR);
            Assert.Equal(30, stackCopy.mAutoPixXY.scanr);
            // The nested auto-pixel settings must be a new object in the copy, not a shared
            // reference.
            Assert.NotSame(stack.mAutoPixXY, stackCopy.mAutoPixXY);
            Assert.Equal(12, new sData(new sData { baseH = 12 }).baseH);

            // XML serialization must keep the guid passed to the constructor as well as No and X.
            XmlSerializer serializer = new XmlSerializer(typeof(StackPlateXYElement));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, new StackPlateXYElement("plate") { No = 3, X = 5 });
                StackPlateXYElement plate = (StackPlateXYElement)serializer.Deserialize(new StringReader(writer.ToString()));
                Assert.Equal("plate", plate.mGuid);
                Assert.Equal(5, plate.X);
                Assert.Equal(3, plate.No);
            }
        }

        [Fact]
        public void DisplayTextFollowsTheLanguageAndHistoryRebackReadsAnyLanguage()
        {
            ChipBoardElement chip = new ChipBoardElement(2);
            chip.Stacktype = ProviderType.Vibra;
            // Without a language set the text is English; mLanguage 0 switches it to STR.VIBRA[0].
            Assert.Equal("Vibra Feeder", chip.Stack_type_S);
            chip.mLanguage = 0;
            Assert.Equal(STR.VIBRA[0], chip.Stack_type_S);

            // Setting the text leaves Stacktype alone; only HistoryReback parses it, here turning
            // Tray into Plate.
            chip.Stack_type_S = "Tray";
            Assert.Equal(ProviderType.Vibra, chip.Stacktype);
            chip.HistoryReback();
            Assert.Equal(ProviderType.Plate, chip.Stacktype);

            SmtFeederInstallElement feeder = new SmtFeederInstallElement(0);
            feeder.Feeder_type_S = "CL12";
            feeder.Stack_type_S = "Feeder";
            feeder.Stacktype = ProviderType.Vibra;
            // HistoryReback parses the feeder and the stack text and overrides the Stacktype set
            // just before, leaving the stack text equal to STR.STACK[0].
            feeder.HistoryReback();
            Assert.Equal(FeederType.CL12, feeder.Feedertype);
            Assert.Equal(ProviderType.Feedr, feeder.Stacktype);
            Assert.Equal(STR.STACK[0], feeder.Stack_type_S);

            ChipCategoryElement category = new ChipCategoryElement(2);
            category.Feedertype = FeederType.CL8_4;
            category.Feeder_type_S = "unknown";
            // Text that matches nothing leaves Feedertype as it was, while the Vibra name in
            // another language still maps to Vibra.
            category.HistoryReback();
            Assert.Equal(FeederType.CL8_4, category.Feedertype);
            category.Feeder_type_S = STR.VIBRA[1];
            category.HistoryReback();
            Assert.Equal(FeederType.Vibra, category.Feedertype);
        }

        [Fact]
        public void MountStatisticsGiveDropAndMissingRatesAndClear()
        {
            SmtInfo info = new SmtInfo();
            info.mountChips = 5;
            info.dropChips = 2;
            info.noneChips = 1;
            // With only 5 mounted the drop rate is 0 although chips dropped. With 90, 6 and 4 the
            // rates are 6 and 4, each count over the total of 100.
            Assert.Equal(0f, info.Calc_droprate());
            info.mountChips = 90;
            info.dropChips = 6;
            info.noneChips = 4;
            Assert.Equal(6f, info.Calc_droprate(), 3);
            Assert.Equal(4f, info.Calc_nonerate(), 3);

            info.mnt_chips[3] = 3;
            info.drop_chips[3] = 1;
            // Slot 3 with 3 mounted and 1 dropped gives 25, one over four. Slot 4 has all zero
            // counts and gives 0.
            Assert.Equal(25f, info.Calc_droprate(3), 3);
            Assert.Equal(0f, info.Calc_nonerate(3));
            Assert.Equal(0f, info.Calc_droprate(4));

            // clear zeroes the totals, the rates and the per-slot arrays alike.
            info.clear();
            Assert.Equal(0, info.mountChips);
            Assert.Equal(0f, info.droprate);
            Assert.Equal(0, info.mnt_chips[3]);
            Assert.Equal(0f, info.drop_rate[3]);
        }

        [Fact]
        public void TablesStayAlignedWithTheirEnums()
        {
            // Each device name table needs one entry per DeviceType below Num, so a new device has
            // to be added to every one of them.
            int devices = (int)DeviceType.Num;
            foreach (string[] table in new[] { STR.DEVICE_0, STR.DEVICE, STR.DEVICE_DIFF_NAME, STR.DEVICE_HW_CYNOTRA,
                STR.DEVICE_HW_OPTIMA, STR.DEVICE_BK, STR.DEVICE_YX, STR.DEVICE_HWOEM_AM_TP2, STR.DEVICE_HW_IXNOVEL, STR.DEV_ })
            {
                Assert.Equal(devices, table.Length);
            }
            Assert.Equal((int)VisualType.NUM, STR.VISUAL_STR.Length);
            // The N_A slot of the visual table must hold the shared N_A text.
            Assert.Equal(STR.N_A, STR.VISUAL_STR[(int)VisualType.N_A]);
            Assert.Equal((int)FeederType.NUM, STR.FEEDER_STR.Length);
            Assert.Equal((int)ProviderType.Num, STR.PROVIDER_STR.Length);
            Assert.Equal((int)CameraType.NUM, STR.CAMERA_STR.Length);
            Assert.Equal((int)LoopType.NUM, STR.LOOP_STR.Length);
            Assert.Equal((int)PcbHead.NUM, STR.PCB_HEAD.Length);
            Assert.Equal((int)BomHeadEx.NUM, STR.STR_BOMHEAD.Length);

            // Device lists may only name devices that have entries in the tables.
            foreach (DeviceType[] list in OEM.DevList)
            {
                Assert.All(list, device => Assert.InRange((int)device, 0, devices - 1));
            }
            Assert.Equal((int)CamDrv.NUM, CAMS.DRV.Length);
            // CAMS.DRV is indexed by CamDrv, so entry i must describe driver i.
            for (int i = 0; i < CAMS.DRV.Length; i++)
            {
                Assert.Equal((CamDrv)i, CAMS.DRV[i].drv);
            }
        }

        [Fact]
        public void CoordinatesConvertAndAdd()
        {
            CoordinateDouble source = new CoordinateDouble { x = 3.5, y = -1.2, a = 90, xb = 1.25, yb = 2 };
            Coordinate co = new Coordinate(source);
            // x 3.5 becomes X 4, y -1.2 becomes Y 0, and the angle 90 is kept.
            Assert.Equal(4, co.X);
            Assert.Equal(0, co.Y);
            Assert.Equal(90, co.A);
            // IsZeroXY looks only at X and Y, so a nonzero angle still counts as zero.
            Assert.True(new Coordinate(0, 0) { A = 45 }.IsZeroXY());

            // AddXY shifts the integer X and Y; AddXbYb shifts the double Xb and Yb, which start
            // at the source's 1.25 and 2.
            co.AddXY(10, -20);
            co.AddXbYb(0.5, -1);
            Assert.Equal(14, co.X);
            Assert.Equal(-20, co.Y);
            Assert.Equal(1.75, co.Xb);
            Assert.Equal(1, co.Yb);
            Assert.False(co.IsZeroXY());
            // Zero also clears the angle.
            co.Zero();
            Assert.True(co.IsZeroXY());
            Assert.Equal(0, co.A);

            MappingCo mapping = new MappingCo();
            Coordinate point = new Coordinate(7, 8);
            // set_co and set_cf copy the point, so changing it afterward leaves the mapping at 7
            // and 8; cf keeps Y as a float.
            mapping.set_co(point);
            mapping.set_cf(point);
            point.X = 1;
            Assert.Equal(7, mapping.co.X);
            Assert.Equal(8f, mapping.cf.Y);
        }
    }
}
