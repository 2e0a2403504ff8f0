/*
 * Exposes client banks through the inherited generic business actions, backed by the injected
 * service.
 */
using Core;
using Core.Constant;
using Core.Security;
using MangerModel.ClientSection;
using MangerService.ClientSection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Model.ClientSection;

namespace MangerServer.Controllers.ClientSection
{
    public class ClientBankController : ApiBaseBusinessController<ClientBank, ClientBankViewModel, IClientBankService>
    {
        public ClientBankController(IClientBankService service)
        {
            // Inherited actions call through ser, so it is set here.
            ser = service;
        }
    }
}
