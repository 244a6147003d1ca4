/*
 * Lists ports by device type and hands out or takes back the IComInterface objects for them.
 */
using System.Collections.Generic;


namespace NorviVex.CommunicationInterfaces
{
    public interface IComInterfaceHandler
    {
        /// <summary>
        /// deviceType filters the same way as IComInterface.GetListOfComLinkIds.
        /// </summary>
        List<string> GetComLinks(string deviceType);
        IComInterface AssignComLink(string linkName);
        void UnassignComLink(IComInterface comInterface);
    }
}
