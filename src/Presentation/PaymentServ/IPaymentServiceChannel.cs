using System.ServiceModel;
using TalbeDor.Session.PaymentServ;

namespace TalbeDor.Presentation.PaymentServ
{
    /// <summary>
    /// The WCF channel PaymentServiceClient talks to the payment service through.
    /// </summary>
    public interface IPaymentServiceChannel : IPaymentService, IClientChannel
    {
    }
}
