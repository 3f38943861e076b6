/*
 * Exercises the visit service against the shared service fixture. One test makes three users,
 * records visits among them, then checks listing, paging, counts, ranking, hot users, date-window
 * counts and deletion against those known totals. The other checks that the advert image comes
 * from the configured list.
 */
using System;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.Core.Common;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class VisitTests : ServiceTest
    {
        public VisitTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void VisitsAreRecordedListedCountedRankedAndDeleted()
        {
            var visits = Get<VisitedService>();
            var accounts = Get<AccountService>();
            var host = FriendTests.WithRole(accounts, NewUser("主人"), "城主");
            var often = FriendTests.WithRole(accounts, NewUser("常客"), "刺客");
            var once = FriendTests.WithRole(accounts, NewUser("过客"), "牧师");
            // The six visits from often plus one from once give host seven received visits, and
            // often makes seven in all, six to host and one to once.
            for (int i = 0; i < 6; i++)
            {
                Assert.True(visits.AddVisitor(often.ID, host.ID, CIdType.User));
            }
            visits.AddVisitor(once.ID, host.ID, CIdType.User);
            visits.AddVisitor(often.ID, once.ID, CIdType.User);

            Assert.Equal(7, visits.GetVisitorCount(host.ID, CIdType.User));
            var all = visits.GetVisitor(host.ID, CIdType.User);
            Assert.Equal(7, all.Count);
            // The test expects newest-first order, so the visit recorded last, from once, heads
            // the list.
            Assert.Equal("牧师", all[0].UserName);
            Assert.Equal("城主", all[0].VisitedUserName);
            Assert.Equal(CIdType.User, all[0].CIdType);
            // Offset 1 with size 2 must return the second and third entries of the full list.
            Assert.Equal(all.Skip(1).Take(2).Select(v => v.Id), visits.GetVisitor(host.ID, CIdType.User, 1, 2).Select(v => v.Id));

            var made = visits.GetVisited(often.ID, CIdType.User);
            Assert.Equal(new[] { once.ID }.Concat(Enumerable.Repeat(host.ID, 6)), made.Select(v => v.CId));
            // Offset 6 with size 5 leaves only the seventh, oldest entry.
            Assert.Equal(made.Skip(6).Select(v => v.Id), visits.GetVisited(often.ID, CIdType.User, 6, 5).Select(v => v.Id));
            Assert.Equal(7, visits.GetVisitedCount(often.ID, CIdType.User));

            var top = visits.GetTopVisitor(host.ID, CIdType.User, 5);
            // Often's six visits rank above once's single visit, and the entry is expected to
            // carry often's newest visit id.
            Assert.Equal(new[] { often.ID, once.ID }, top.Select(v => v.UserID));
            Assert.Equal(all.First(v => v.UserID == often.ID).Id, top[0].Id);
            Assert.Single(visits.GetTopVisitor(host.ID, CIdType.User, 1));
            var visitors = visits.GetVisitorList(host.ID, CIdType.User, 0, 10);
            Assert.Equal(new[] { once.ID, often.ID }, visitors.Select(u => u.ID));
            Assert.Equal("刺客", visitors[1].RoleName);
            Assert.Equal(new[] { often.ID }, visits.GetVisitorList(host.ID, CIdType.User, 1, 1).Select(u => u.ID));

            // Host has seven received visits against once's one, so host ranks first.
            Assert.Equal(host.ID, visits.GetHotUser().ID);
            Assert.Equal(new[] { host.ID, once.ID }, visits.GetHotUser(2).Select(u => u.ID));
            Assert.Equal(7, visits.GetVisitedCount(host.ID, (int)CIdType.User, DateTimeExtension.Yesterday, DateTime.Now));
            // A window ending just before today's midnight excludes every visit made during this
            // run.
            Assert.Equal(0, visits.GetVisitedCount(host.ID, (int)CIdType.User, DateTimeExtension.Yesterday, DateTimeExtension.TodayZeroHour.AddSeconds(-1)));

            // Deleting under the visitor's id leaves the count at seven; only the host's id
            // removes it.
            visits.DeleteVisitor(once.ID, all[0].Id);
            Assert.Equal(7, visits.GetVisitorCount(host.ID, CIdType.User));
            visits.DeleteVisitor(host.ID, all[0].Id);
            Assert.Equal(6, visits.GetVisitorCount(host.ID, CIdType.User));
            Assert.Equal(all[1].Id, visits.GetVisitor(host.ID, CIdType.User)[0].Id);
        }

        [Fact]
        public void AdvertiseShowsAnImageFromTheSetting()
        {
            var ad = Get<AdService>().GetAdvertise();
            Assert.Contains(ad.AdImage, AppSettings.AdImages);
        }
    }
}
