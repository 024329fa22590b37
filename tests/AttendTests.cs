/*
 * Checks attendance pushes against the local platform app. A record is sent together with the
 * person that the platform already knows by ID number. When a push is refused before sending or by
 * the platform, the reason ends up as a code and text on the item's sync message.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using VelraTro.Security.Model;
using Xunit;

namespace VelraTro.Security.Upstream.GZ.Tests
{
    public class AttendTests : PlatformTest
    {
        private static AttendanceItem Attendance(long id, string idNum)
        {
            return new AttendanceItem { Id = id, ProjectId = 1001, TeamId = 12, IDNum = idNum, AttendTime = new DateTime(2020, 3, 2, 7, 58, 0), AttendWay = "人脸识别", Direction = "进", Channel = "闸机", Photo = "images/a.png" };
        }

        [Fact]
        public async Task PushAttendSendsTheRecordWithThePersonFoundOnThePlatformOnce()
        {
            PushPersonnelRequest worker = Person(1);
            // The worker is registered first, with a lower-case x, so the attendance lookups below
            // can find them.
            worker.IDCard.IDNum = "52010119920101001x";
            await Service.PushPersonnelAsync(new[] { worker }, Auth());

            Assert.True(await Service.PushAttendAsync(Attendance(51, "52010119920101001x"), Auth()));
            // The second record uses an upper-case X and still matches the same person. The single
            // GET asserted next shows that one lookup served both pushes.
            Assert.True(await Service.PushAttendAsync(Attendance(52, "52010119920101001X"), Auth()));

            Assert.Single(Requests, request => request.Method == HttpMethod.Get);
            Assert.All(Store.Items("uploadPerAttendInfo"), item =>
            {
                Assert.Equal("2020-03-02 07:58:00", (string)item["attendance"]["attendTime"]);
                Assert.Equal("http://127.0.0.1/images/a.png", (string)item["attendance"]["swipeRecentPhotos"]);
                // The ID number is sent upper-cased, whichever case the record used.
                Assert.Equal("52010119920101001X", (string)item["projectPerson"]["idCard"]);
            });
            Assert.Equal(2, Store.Items("uploadPerAttendInfo").Count());
            Assert.All(Messages.Where(message => message.ItemType == SyncItemType.Attendance), message => Assert.True(message.IsSuccessful));
        }

        [Fact]
        public async Task WithoutOrgOutIdNothingIsSentAndTheItemGetsCode00001()
        {
            // An org out id made of only a space counts as missing. The push returns false before
            // any HTTP request is made, and the item is reported with code 00001.
            Assert.False(await Service.PushAttendAsync(Attendance(51, "520101199201010011"), Auth(orgOutId: " ")));

            Assert.Empty(Requests);
            Assert.Equal("00001", Assert.Single(Messages).Code);
        }

        [Fact]
        public async Task UnknownPersonGoesWithoutProjectPersonAndThePlatformsRefusalIsRecorded()
        {
            // No person was pushed first, so the record goes out without projectPerson. The
            // platform's 400 code and its text land on the item's message.
            Assert.False(await Service.PushAttendAsync(Attendance(51, "520101199201010011"), Auth()));

            SyncResultMessage message = Assert.Single(Messages);
            Assert.Equal("400", message.Code);
            Assert.Equal("item 0 has no projectPerson", message.Message);
        }
    }
}
