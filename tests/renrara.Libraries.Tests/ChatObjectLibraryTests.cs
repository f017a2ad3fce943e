using System;
using renrara.Chat.ObjectLibrary;
using renrara.ISpec.ObjectLibrary;
using renrara.Revit.ObjectLite;
using Xunit;

namespace renrara.Libraries.Tests
{
    /// <summary>renrara.Chat.ObjectLibrary: chat history between a BIM user and an ISpec user.</summary>
    public class ChatObjectLibraryTests
    {
        [Fact]
        public void ChatHistoryOfARegisteredUserSurvivesXml()
        {
            var registration = new Registration { UserID = 42, SpecifierID = 9, FirstName = "Ann", CountryCode = "ZA" };
            var bimUser = new LocalBIMRegistration(registration, "conn-1");
            Assert.Equal("Ann", bimUser.FirstName);
            Assert.Equal("ZA", bimUser.CountryCode);
            Assert.Equal("conn-1", bimUser.ConnectionId);

            var history = new ChatHistory(bimUser);
            history.Entries.Add(new ChatHistoryItem { Message = "Which hinge for door D-001?" });
            history.Entries.Add(new ChatHistoryItem { Message = "H100, three per leaf.", FromISpec = true });

            ChatHistory back = TestData.RoundTrip(history);

            Assert.Equal(9L, back.ISpecUserID);
            Assert.Equal(42L, back.BIMUserID);
            Assert.Equal(2, back.Entries.Count);
            Assert.True(back.Entries[1].FromISpec);
            Assert.Equal("H100, three per leaf.", back.Entries[1].Message);
            Assert.Equal(history.Entries[0].DateTime, back.Entries[0].DateTime);
        }

        [Fact]
        public void CopyingFromNothingFails()
        {
            Assert.Throws<Exception>(() => new LocalBIMRegistration(null));
        }
    }
}
