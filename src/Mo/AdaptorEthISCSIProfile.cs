namespace Calranex.Imc
{
    /// <summary>
    /// The iSCSI boot profile of a host Ethernet interface of an adapter (adaptorEthISCSIProfile).
    /// </summary>
    public class AdaptorEthISCSIProfile : ManagedObject
    {
        public static readonly UcsPropertyMeta DhcpISCSIMeta = new UcsPropertyMeta("DhcpISCSI", "dhcpISCSI", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DhcpIdMeta = new UcsPropertyMeta("DhcpId", "dhcpId", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DhcpNetworkSettingsMeta = new UcsPropertyMeta("DhcpNetworkSettings", "dhcpNetworkSettings", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DhcpTimeoutMeta = new UcsPropertyMeta("DhcpTimeout", "dhcpTimeout", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorChapNameMeta = new UcsPropertyMeta("InitiatorChapName", "initiatorChapName", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorChapSecretMeta = new UcsPropertyMeta("InitiatorChapSecret", "initiatorChapSecret", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorGatewayMeta = new UcsPropertyMeta("InitiatorGateway", "initiatorGateway", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorIPAddressMeta = new UcsPropertyMeta("InitiatorIPAddress", "initiatorIPAddress", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorNameMeta = new UcsPropertyMeta("InitiatorName", "initiatorName", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorPrimaryDnsMeta = new UcsPropertyMeta("InitiatorPrimaryDns", "initiatorPrimaryDns", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorSecondaryDnsMeta = new UcsPropertyMeta("InitiatorSecondaryDns", "initiatorSecondaryDns", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorSubnetMaskMeta = new UcsPropertyMeta("InitiatorSubnetMask", "initiatorSubnetMask", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InitiatorTCPTimeoutMeta = new UcsPropertyMeta("InitiatorTCPTimeout", "initiatorTCPTimeout", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta IpVerMeta = new UcsPropertyMeta("IpVer", "ipVer", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta LinkBusyRetryCountMeta = new UcsPropertyMeta("LinkBusyRetryCount", "linkBusyRetryCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta LinkupTimeoutMeta = new UcsPropertyMeta("LinkupTimeout", "linkupTimeout", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PrimaryTargetBootLunMeta = new UcsPropertyMeta("PrimaryTargetBootLun", "primaryTargetBootLun", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PrimaryTargetChapNameMeta = new UcsPropertyMeta("PrimaryTargetChapName", "primaryTargetChapName", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PrimaryTargetChapSecretMeta = new UcsPropertyMeta("PrimaryTargetChapSecret", "primaryTargetChapSecret", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PrimaryTargetIPAddressMeta = new UcsPropertyMeta("PrimaryTargetIPAddress", "primaryTargetIPAddress", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PrimaryTargetNameMeta = new UcsPropertyMeta("PrimaryTargetName", "primaryTargetName", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PrimaryTargetPortMeta = new UcsPropertyMeta("PrimaryTargetPort", "primaryTargetPort", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SecondaryTargetBootLunMeta = new UcsPropertyMeta("SecondaryTargetBootLun", "secondaryTargetBootLun", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SecondaryTargetChapNameMeta = new UcsPropertyMeta("SecondaryTargetChapName", "secondaryTargetChapName", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SecondaryTargetChapSecretMeta = new UcsPropertyMeta("SecondaryTargetChapSecret", "secondaryTargetChapSecret", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SecondaryTargetIPAddressMeta = new UcsPropertyMeta("SecondaryTargetIPAddress", "secondaryTargetIPAddress", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SecondaryTargetNameMeta = new UcsPropertyMeta("SecondaryTargetName", "secondaryTargetName", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SecondaryTargetPortMeta = new UcsPropertyMeta("SecondaryTargetPort", "secondaryTargetPort", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorEthISCSIProfile", "adaptorEthISCSIProfile", "iscsi-profile", new string[] { }, DhcpISCSIMeta, DhcpIdMeta, DhcpNetworkSettingsMeta, DhcpTimeoutMeta, InitiatorChapNameMeta, InitiatorChapSecretMeta, InitiatorGatewayMeta, InitiatorIPAddressMeta, InitiatorNameMeta, InitiatorPrimaryDnsMeta, InitiatorSecondaryDnsMeta, InitiatorSubnetMaskMeta, InitiatorTCPTimeoutMeta, IpVerMeta, LinkBusyRetryCountMeta, LinkupTimeoutMeta, PrimaryTargetBootLunMeta, PrimaryTargetChapNameMeta, PrimaryTargetChapSecretMeta, PrimaryTargetIPAddressMeta, PrimaryTargetNameMeta, PrimaryTargetPortMeta, SecondaryTargetBootLunMeta, SecondaryTargetChapNameMeta, SecondaryTargetChapSecretMeta, SecondaryTargetIPAddressMeta, SecondaryTargetNameMeta, SecondaryTargetPortMeta);

        public AdaptorEthISCSIProfile()
            : base(Meta.XmlTag)
        {
        }

        public string DhcpISCSI
        {
            get { return GetAttribute(DhcpISCSIMeta); }
            set { SetAttribute(DhcpISCSIMeta, value); }
        }

        public string DhcpId
        {
            get { return GetAttribute(DhcpIdMeta); }
            set { SetAttribute(DhcpIdMeta, value); }
        }

        public string DhcpNetworkSettings
        {
            get { return GetAttribute(DhcpNetworkSettingsMeta); }
            set { SetAttribute(DhcpNetworkSettingsMeta, value); }
        }

        public string DhcpTimeout
        {
            get { return GetAttribute(DhcpTimeoutMeta); }
            set { SetAttribute(DhcpTimeoutMeta, value); }
        }

        public string InitiatorChapName
        {
            get { return GetAttribute(InitiatorChapNameMeta); }
            set { SetAttribute(InitiatorChapNameMeta, value); }
        }

        public string InitiatorChapSecret
        {
            get { return GetAttribute(InitiatorChapSecretMeta); }
            set { SetAttribute(InitiatorChapSecretMeta, value); }
        }

        public string InitiatorGateway
        {
            get { return GetAttribute(InitiatorGatewayMeta); }
            set { SetAttribute(InitiatorGatewayMeta, value); }
        }

        public string InitiatorIPAddress
        {
            get { return GetAttribute(InitiatorIPAddressMeta); }
            set { SetAttribute(InitiatorIPAddressMeta, value); }
        }

        public string InitiatorName
        {
            get { return GetAttribute(InitiatorNameMeta); }
            set { SetAttribute(InitiatorNameMeta, value); }
        }

        public string InitiatorPrimaryDns
        {
            get { return GetAttribute(InitiatorPrimaryDnsMeta); }
            set { SetAttribute(InitiatorPrimaryDnsMeta, value); }
        }

        public string InitiatorSecondaryDns
        {
            get { return GetAttribute(InitiatorSecondaryDnsMeta); }
            set { SetAttribute(InitiatorSecondaryDnsMeta, value); }
        }

        public string InitiatorSubnetMask
        {
            get { return GetAttribute(InitiatorSubnetMaskMeta); }
            set { SetAttribute(InitiatorSubnetMaskMeta, value); }
        }

        public string InitiatorTCPTimeout
        {
            get { return GetAttribute(InitiatorTCPTimeoutMeta); }
            set { SetAttribute(InitiatorTCPTimeoutMeta, value); }
        }

        public string IpVer
        {
            get { return GetAttribute(IpVerMeta); }
            set { SetAttribute(IpVerMeta, value); }
        }

        public string LinkBusyRetryCount
        {
            get { return GetAttribute(LinkBusyRetryCountMeta); }
            set { SetAttribute(LinkBusyRetryCountMeta, value); }
        }

        public string LinkupTimeout
        {
            get { return GetAttribute(LinkupTimeoutMeta); }
            set { SetAttribute(LinkupTimeoutMeta, value); }
        }

        public string PrimaryTargetBootLun
        {
            get { return GetAttribute(PrimaryTargetBootLunMeta); }
            set { SetAttribute(PrimaryTargetBootLunMeta, value); }
        }

        public string PrimaryTargetChapName
        {
            get { return GetAttribute(PrimaryTargetChapNameMeta); }
            set { SetAttribute(PrimaryTargetChapNameMeta, value); }
        }

        public string PrimaryTargetChapSecret
        {
            get { return GetAttribute(PrimaryTargetChapSecretMeta); }
            set { SetAttribute(PrimaryTargetChapSecretMeta, value); }
        }

        public string PrimaryTargetIPAddress
        {
            get { return GetAttribute(PrimaryTargetIPAddressMeta); }
            set { SetAttribute(PrimaryTargetIPAddressMeta, value); }
        }

        public string PrimaryTargetName
        {
            get { return GetAttribute(PrimaryTargetNameMeta); }
            set { SetAttribute(PrimaryTargetNameMeta, value); }
        }

        public string PrimaryTargetPort
        {
            get { return GetAttribute(PrimaryTargetPortMeta); }
            set { SetAttribute(PrimaryTargetPortMeta, value); }
        }

        public string SecondaryTargetBootLun
        {
            get { return GetAttribute(SecondaryTargetBootLunMeta); }
            set { SetAttribute(SecondaryTargetBootLunMeta, value); }
        }

        public string SecondaryTargetChapName
        {
            get { return GetAttribute(SecondaryTargetChapNameMeta); }
            set { SetAttribute(SecondaryTargetChapNameMeta, value); }
        }

        public string SecondaryTargetChapSecret
        {
            get { return GetAttribute(SecondaryTargetChapSecretMeta); }
            set { SetAttribute(SecondaryTargetChapSecretMeta, value); }
        }

        public string SecondaryTargetIPAddress
        {
            get { return GetAttribute(SecondaryTargetIPAddressMeta); }
            set { SetAttribute(SecondaryTargetIPAddressMeta, value); }
        }

        public string SecondaryTargetName
        {
            get { return GetAttribute(SecondaryTargetNameMeta); }
            set { SetAttribute(SecondaryTargetNameMeta, value); }
        }

        public string SecondaryTargetPort
        {
            get { return GetAttribute(SecondaryTargetPortMeta); }
            set { SetAttribute(SecondaryTargetPortMeta, value); }
        }
    }
}
