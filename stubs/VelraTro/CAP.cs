// Stand-in of the host SDK (VelraTro.CAP): the message publisher, and the host's one that logs every message to the console.
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace VelraTro.CAP
{
    public interface ICapPublisher
    {
        Task PublishAsync(string name, object content);
    }

    public class ConsoleCapPublisher : ICapPublisher
    {
        public Task PublishAsync(string name, object content)
        {
            Console.WriteLine($"{name}: {JsonConvert.SerializeObject(content)}");
            return Task.CompletedTask;
        }
    }
}
