/*
 * Starts and stops the agent connection. Start builds an app_address from the agent and notice
 * system options and looks up the product serial number. It initializes and starts the AgenHelper
 * singleton only when both are available. GetAppAddressInfo returns null when an option is empty,
 * an address fails to parse or anything throws, and Start then does nothing. Stop asks the same
 * singleton to stop and ignores any exception.
 */
using System;
using ZaldeRix;

using Tiger.MiddleWare.Service.BLL.Communication;

namespace Tiger.MiddleWare.Service.BLL
{
    public class CommunicationProxy
    {
        /// <summary>
        /// A stored agent address must contain this text; if it does not, both addresses are
        /// replaced by the defaults from Define and saved back.
        /// </summary>
        private const string AGENT_ADDRESS_KEYWORD = "<agent-address-keyword>";

        public static void Start()
        {
            app_address appAddress = GetAppAddressInfo();
            // The serial number is fetched before the address is checked, so an empty serial ends
            // Start even when an address was found.
            string serialNo = Utility.Product.ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(),
                GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
            if (string.IsNullOrEmpty(serialNo))
                return;

            if (appAddress != null)
            {
                // Reached only with both a parsed address and a non-empty serial; Start is called
                // on the object that Initialize returns.
                AgenHelper.Instance.Initialize(appAddress, serialNo).Start();
            }
        }

        public static void Stop()
        {
            try
            {
                // Any exception from stopping is dropped, so Stop never throws to its caller.
                AgenHelper.Instance.Stop();
            }
            catch (Exception)
            {
            }
        }

        private static app_address GetAppAddressInfo()
        {
            app_address default_app_address = null;

            try
            {
                string agent_address = GlobalHelper._Global.GetSysOptionValue(Define.AGENT_ADDRESS_OPTION, "");
                string notice_address = GlobalHelper._Global.GetSysOptionValue(Define.NOTICE_ADDRESS_OPTION, "");
                // Defaults are applied only when both options are already set, because an empty
                // option returns null here.
                if (string.IsNullOrEmpty(agent_address))
                    return null;

                if (string.IsNullOrEmpty(notice_address))
                    return null;

                if (!agent_address.Contains(AGENT_ADDRESS_KEYWORD))
                {
                    agent_address = Define.DEFAULT_AGENT_ADDRESS;
                    notice_address = Define.DEFAULT_NOTICE_ADDRESS;
                    GlobalHelper._Global.SetSysOptionValue(Define.AGENT_ADDRESS_OPTION, agent_address);
                    GlobalHelper._Global.SetSysOptionValue(Define.NOTICE_ADDRESS_OPTION, notice_address);
                }

                ZaldeRix.LinkAddrss agentlinkAddress;
                ZaldeRix.LinkAddrss noticelinkAddress;
                // If either address fails to parse, the whole result is null rather than a partial
                // address.
                if (!ZaldeRix.LinkAddressHelper.ParseLinkAddress(agent_address, out agentlinkAddress))
                    return null;
                if (!ZaldeRix.LinkAddressHelper.ParseLinkAddress(notice_address, out noticelinkAddress))
                    return null;

                // Only the agent and notice host and port pairs are filled, taken from each parsed
                // Url and Port; serial_no, server_host, server_port and oper_date keep their
                // default values.
                default_app_address = new app_address();
                default_app_address.agent_host = agentlinkAddress.Url;
                default_app_address.agent_port = agentlinkAddress.Port;
                default_app_address.notice_host = noticelinkAddress.Url;
                default_app_address.notice_port = noticelinkAddress.Port;
            }
            catch
            {
                // An exception from reading or writing options, or from parsing, also yields null.
                default_app_address = null;
            }
            return default_app_address;
        }
    }
}
