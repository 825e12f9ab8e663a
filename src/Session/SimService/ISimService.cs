/*
 * Declares a contract that processes one byte-array message and returns bytes.
 */
namespace TalbeDor.Session.SimService
{
    using System.Windows.Forms;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using TalbeDor.DataAccess.PointFlx;


    public interface ISimService
    {
        byte[] ProcessMessage(byte[] bytes);

    }
}
