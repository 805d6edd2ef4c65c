using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Handler;
using System.Linq;
using Xunit;

namespace Quaderia.Tests
{
    public class IntakeTests
    {
        public IntakeTests()
        {
            Line.Reset();
        }

        private static InYkVm In(string rfid)
        {
            var repo = new InByRfidRepo();
            InYkVm yk = repo.GetInYkData(rfid);
            Assert.True(repo.AddYkHaveIn(yk));
            return yk;
        }

        [Fact]
        public void A_read_tag_gets_a_number_and_channel_written_to_the_plc_and_stored()
        {
            Line.StartSort();
            Line.Grade("B1F", 1);
            D_Ykjl record = Line.Record("E001", "B1F", "25.5");

            Line.Process(new InOrOutEvent { IsCanWriteIn = true });

            Assert.Equal(new[] { 1, 1 }, Line.Plc("WriteInChannelYk"));
            Ykjl yk = DbManager.Ykjl.GetByNumber(1);
            Assert.Equal(new object[] { "E001", "B1F", 25.5f, 1, 0, IdHelper.BatchId }, new object[] { yk.Rfid, yk.DjCode, yk.Weight, yk.ChannelNo, yk.State, yk.BatchId });
            Assert.Equal(0, DbManager.D_Ykjl.GetNotDealDataCount());

            // The simulator asks for the confirmation of crate 1; the confirmation is written and the crate is in.
            Assert.Equal(1, Line.Plc("InYkConfirmRequest")[0]);
            Line.Process(new InOrOutEvent { InYkConfirmRequest = 1 });
            Assert.Equal(1, Line.Plc("WriteInYkConfirm")[0]);
            Assert.Equal(0, Line.Plc("InYkConfirmRequest")[0]);
            Assert.Equal((int)YkjlState.Divide, DbManager.Ykjl.GetByNumber(1).State);
        }

        [Fact]
        public void Nothing_is_written_while_no_batch_is_sorted()
        {
            Line.Grade("B1F", 1);
            Line.Record("E001", "B1F", "25.5");

            Line.Process(new InOrOutEvent { IsCanWriteIn = true });

            Assert.Equal(new[] { 0, 0 }, Line.Plc("WriteInChannelYk"));
            Assert.Null(DbManager.Ykjl.GetByNumber(1));
            Assert.Equal(1, DbManager.D_Ykjl.GetNotDealDataCount());
        }

        [Fact]
        public void Channel_choice_rules()
        {
            Line.StartSort();
            Line.Grade("B1F", 1);
            Line.Grade("C2F", 2);
            Line.Grade("X3F", 3, state: 1);
            foreach (var (rfid, dj) in new[] { ("e1", "B1F"), ("e2", "B1F"), ("e3", "C2F"), ("e4", "X3F"), ("e5", "NEW1") })
            {
                Line.Record(rfid, dj, "20");
            }

            // Two crates of one grade share a channel; a second grade takes the lowest empty channel.
            Assert.Equal(1, In("e1").ChannelNo);
            Assert.Equal(1, In("e2").ChannelNo);
            Assert.Equal(2, In("e3").ChannelNo);

            // A disabled grade goes to the break channel.
            InYkVm disabled = In("e4");
            Assert.Equal((8, (int)YkjlState.Break), (disabled.ChannelNo, disabled.State));

            // A grade unknown to st_yydj gets its row.
            In("e5");
            Assert.NotNull(DbManager.YyDj.GetByDjCode("NEW1"));

            // A tag without a record: break channel, the next free number, state 5.
            InYkVm unknown = In("zz");
            Assert.Equal((8, 6, (int)YkjlState.Break, "UNKNOWN"), (unknown.ChannelNo, unknown.Number, unknown.State, unknown.DjCode));

            // A record keyed by hand (no tag) is taken before the tag that was read.
            D_Ykjl hand = Line.Record("", "C2F", "21");
            Line.Record("e6", "B1F", "20");
            InYkVm first = In("e6");
            Assert.Equal(("C2F", 2), (first.DjCode, first.ChannelNo));
            Assert.Single(DbManager.D_Ykjl.GetNoDelByRfid("e6"));

            // With goBackFlag every crate goes to the break channel.
            Param p = DbManager.Param.Get();
            p.GoBackFlag = 1;
            DbManager.Param.Update(p);
            Assert.Equal(8, In("e6").ChannelNo);
        }

        [Fact]
        public void Crates_standing_on_the_common_channel_count_once_in_their_channel()
        {
            Line.StartSort();
            Line.Grade("B1F", 1);
            // The simulator shows crates 11 to 14 on the common channel; they already stand in channel 1.
            for (int number = 11; number <= 14; number++)
            {
                Line.Crate(number, "B1F", 20, 1);
            }
            Com.Common.SqlMdHelper.Create().ExecuteNonQuery("update st_channel set maxCacheCount=6 where channelNo=1");
            Line.Record("e1", "B1F", "20");

            Assert.Equal(1, In("e1").ChannelNo);
        }
    }
}
