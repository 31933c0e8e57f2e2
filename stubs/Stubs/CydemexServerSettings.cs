// Stand-in for the server's configuration library: the connections and the users linked to
// them, kept in a plain XML file. The real library talks to the server, which is not here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings.Connections;

namespace Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings
{
    public interface IConfigurationManager
    {
        ICydemexServerConnectionManager CydemexServerConnectionManager { get; }
    }

    /// <summary>
    /// The configuration in an XML file. Opening it fails while the file is missing.
    /// </summary>
    public class XmlConfigurationManager : IConfigurationManager, ICydemexServerConnectionManager
    {
        private readonly string file;

        public XmlConfigurationManager(string file)
        {
            if (!File.Exists(file)) throw new FileNotFoundException("Konfigurationen saknas", file);
            this.file = file;
        }

        public ICydemexServerConnectionManager CydemexServerConnectionManager
        {
            get { return this; }
        }

        /// <summary>
        /// Each call reads the file again into a new set of operations.
        /// </summary>
        public ICydemexServerConnectionCrudOperations CrudOperationManager
        {
            get { return new ConnectionCrudOperations(file); }
        }
    }
}

namespace Cydemex.CydemexPS.Server.Configuration.CydemexServerSettings.Connections
{
    public interface ICydemexServerConnectionManager
    {
        ICydemexServerConnectionCrudOperations CrudOperationManager { get; }
    }

    public interface ICydemexServerConnectionCrudOperations
    {
        List<ConnectionSettings> Connections { get; }
        ConnectionSettings ReadConnection(Guid connection);
        UserSettings CreateUser(Guid connection);
        void AddUser(UserSettings user, Guid connection);
        void DeleteUser(Guid user);
        void Save();
    }

    public class ConnectionSettings
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public List<UserSettings> Users { get; set; }
    }

    public class UserSettings
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string Sid { get; set; }
        public char Type { get; set; }
    }

    /// <summary>
    /// The connections as read from the file; changes stay here until Save writes them.
    /// </summary>
    public class ConnectionCrudOperations : ICydemexServerConnectionCrudOperations
    {
        private readonly string file;

        public ConnectionCrudOperations(string file)
        {
            this.file = file;
            Connections = XDocument.Load(file).Root.Elements("Connection").Select(connection => new ConnectionSettings
            {
                Guid = (Guid)connection.Attribute("Guid"),
                Name = (string)connection.Attribute("Name"),
                Users = connection.Elements("User").Select(user => new UserSettings
                {
                    Guid = (Guid)user.Attribute("Guid"),
                    Name = (string)user.Attribute("Name"),
                    Sid = (string)user.Attribute("Sid"),
                    Type = ((string)user.Attribute("Type"))[0]
                }).ToList()
            }).ToList();
        }

        public List<ConnectionSettings> Connections { get; private set; }

        public ConnectionSettings ReadConnection(Guid connection)
        {
            return Connections.Find(settings => settings.Guid == connection);
        }

        public UserSettings CreateUser(Guid connection)
        {
            return new UserSettings { Guid = Guid.NewGuid() };
        }

        public void AddUser(UserSettings user, Guid connection)
        {
            ReadConnection(connection).Users.Add(user);
        }

        public void DeleteUser(Guid user)
        {
            Connections.ForEach(connection => connection.Users.RemoveAll(settings => settings.Guid == user));
        }

        public void Save()
        {
            new XElement("Connections", Connections.Select(connection => new XElement("Connection",
                new XAttribute("Guid", connection.Guid),
                new XAttribute("Name", connection.Name),
                connection.Users.Select(user => new XElement("User",
                    new XAttribute("Guid", user.Guid),
                    new XAttribute("Name", user.Name),
                    new XAttribute("Sid", user.Sid),
                    new XAttribute("Type", user.Type.ToString())))))).Save(file);
        }
    }
}
