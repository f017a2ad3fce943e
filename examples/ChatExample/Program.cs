using System;
using System.IO;
using System.Xml.Serialization;
using renrara.Chat.ObjectLibrary;
using renrara.Revit.ObjectLite;

namespace ChatExample
{
    class Program
    {
        static void Main()
        {
            // The add-in's registered user, joined to a chat connection.
            var registration = new Registration { UserID = 42, SpecifierID = 9, FirstName = "Ann", LastName = "Lee" };
            var user = new LocalBIMRegistration(registration, "connection-1");

            var history = new ChatHistory(user);
            history.Entries.Add(new ChatHistoryItem { Message = "Which hinge suits door D-001?" });
            history.Entries.Add(new ChatHistoryItem { Message = "H100, three per leaf.", FromISpec = true });

            string file = Path.Combine(Path.GetTempPath(), "chat-history.xml");
            var serializer = new XmlSerializer(typeof(ChatHistory));
            using (var stream = File.Create(file))
                serializer.Serialize(stream, history);

            ChatHistory saved;
            using (var stream = File.OpenRead(file))
                saved = (ChatHistory)serializer.Deserialize(stream);

            Console.WriteLine("Chat of BIM user {0} ({1}) with specifier {2}, saved to {3}:", saved.BIMUserID, user.FirstName, saved.ISpecUserID, file);
            foreach (ChatHistoryItem item in saved.Entries)
                Console.WriteLine("  {0}: {1}", item.FromISpec ? "ISpec" : "BIM  ", item.Message);
        }
    }
}
