/*
 * Discovers communication links by creating each registered interface type and asking it for link
 * ids that match a device type, then records each id with the type that produced it. AssignComLink
 * looks up a recorded name, creates a new instance of its type, binds it to the name and keeps it
 * as active. UnassignComLink releases it again. GetComLinks must run before AssignComLink, because
 * names are resolved only against the most recent scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace NorviVex.CommunicationInterfaces
{
    public class ComInterfaceHandler : IComInterfaceHandler
    {
        //P U B L I C   P R O P E R T I E S    ////////////////////////////////////////////////////////////////////////////////////
        #region Public Properties
        public List<IComInterface> ListOfActiveComInterfaces
        {
            get { return _listOfActiveComInterfaces; }
        }

        public List<IComLink> ListOfComLinks
        {
            get { return _listOfComLinks; }
        }
        #endregion


        // PRIVATE FIELDS //////////////////////////////////////////////////////////////////////////////////////////////////////
        private readonly List<Type> _listOfComInterfaceTypes;

        private readonly List<IComInterface> _listOfActiveComInterfaces = new List<IComInterface>();
        private readonly List<IComLink> _listOfComLinks = new List<IComLink>();


        // P U B L I C   M E T H O D S    ///////////////////////////////////////////////////////////////////////////////////
        #region Constructor
        public ComInterfaceHandler()
        {
            _listOfComInterfaceTypes = new List<Type>();
            // Serial is the only registered type; any type added here needs a parameterless
            // constructor, because Activator.CreateInstance builds it.
            _listOfComInterfaceTypes.Add(typeof(Serial));
        }
        #endregion


        public List<string> GetComLinks(string deviceType)
        {
            // Clearing first means names from earlier scans can no longer be assigned.
            _listOfComLinks.Clear();

            foreach (Type type in _listOfComInterfaceTypes)
            {
                IComInterface comInterface = (IComInterface)Activator.CreateInstance(type);
                List<string> listOfComLinkIds = comInterface.GetListOfComLinkIds(deviceType);

                foreach (string id in listOfComLinkIds)
                {
                    _listOfComLinks.Add(new ComLink { Name = id, ComLinkType = type });
                }
            }
            return _listOfComLinks.Select(a => a.Name).ToList();
        }

        public IComInterface AssignComLink(string linkName)
        {
            // List.Find returns null for an unknown name, so reading ComLinkType then throws
            // NullReferenceException.
            Type comLinkType = _listOfComLinks.Find(a => a.Name == linkName).ComLinkType;
            IComInterface comInterface = (IComInterface)Activator.CreateInstance(comLinkType);

            if (!_listOfActiveComInterfaces.Exists(x => x == comInterface))
            {
                comInterface.AssignDevice(linkName);
                _listOfActiveComInterfaces.Add(comInterface);
            }

            return comInterface;
        }

        public void UnassignComLink(IComInterface comInterface)
        {
            // The device is released before the instance is dropped from the active list.
            comInterface.UnassignDevice();
            _listOfActiveComInterfaces.Remove(comInterface);
        }
    }
}
