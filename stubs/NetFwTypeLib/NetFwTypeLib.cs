// Stands in for NetFwTypeLib, the Windows Firewall COM type library (HNetCfg.FwPolicy2 and
// HNetCfg.FWRule), which Mono cannot activate. The interfaces and enums are the ones the code names;
// the classes HNetCfg.FwPolicy2 and HNetCfg.FWRule are what the code's ProgIDs resolve to here.
// Adding a rule records it in the policy's rule list for the run and changes no firewall.
using System.Collections;
using System.Collections.Generic;

namespace NetFwTypeLib
{
    public enum NET_FW_RULE_DIRECTION_ { NET_FW_RULE_DIR_IN = 1, NET_FW_RULE_DIR_OUT = 2, NET_FW_RULE_DIR_MAX = 3 }

    public enum NET_FW_ACTION_ { NET_FW_ACTION_BLOCK = 0, NET_FW_ACTION_ALLOW = 1, NET_FW_ACTION_MAX = 2 }

    public enum NET_FW_IP_PROTOCOL_ { NET_FW_IP_PROTOCOL_TCP = 6, NET_FW_IP_PROTOCOL_UDP = 17, NET_FW_IP_PROTOCOL_ANY = 256 }

    public interface INetFwRule
    {
        string Name { get; set; }
        string Description { get; set; }
        NET_FW_ACTION_ Action { get; set; }
        NET_FW_RULE_DIRECTION_ Direction { get; set; }
        bool Enabled { get; set; }
        string InterfaceTypes { get; set; }
        string LocalPorts { get; set; }
        int Protocol { get; set; }
    }

    public interface INetFwRules : IEnumerable
    {
        int Count { get; }
        void Add(INetFwRule rule);
    }

    public interface INetFwPolicy2
    {
        INetFwRules Rules { get; }
    }
}

namespace HNetCfg
{
    using NetFwTypeLib;

    public class FWRule : INetFwRule
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public NET_FW_ACTION_ Action { get; set; }
        public NET_FW_RULE_DIRECTION_ Direction { get; set; }
        public bool Enabled { get; set; }
        public string InterfaceTypes { get; set; }
        public string LocalPorts { get; set; }
        public int Protocol { get; set; } = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
    }

    public class FwPolicy2 : INetFwPolicy2
    {
        // One rule list for the run, shared by every policy object, as the system's would be.
        static readonly RuleList rules = new RuleList();

        public INetFwRules Rules => rules;

        class RuleList : INetFwRules
        {
            readonly List<INetFwRule> list = new List<INetFwRule>();
            public int Count { get { lock (list) return list.Count; } }
            public void Add(INetFwRule rule) { lock (list) list.Add(rule); }
            public IEnumerator GetEnumerator() { lock (list) return list.ToArray().GetEnumerator(); }
        }
    }
}
