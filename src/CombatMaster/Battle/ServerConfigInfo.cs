/*
 * A serializable value type holding a server session's region, external endpoint, internal port,
 * identifiers and match settings; ToString reports only the region, endpoint and port.
 */
namespace CombatMaster.Battle
{
    using CombatMaster.GDI;
    using System;
    using System.Net;
    using UdpKit.Platform.Photon;
    using UnityEngine;

    [Serializable]
    public struct ServerConfigInfo
    {
        [HideInInspector]
        public PhotonRegion.Regions Region;
        public IPEndPoint ExternalInfo;
        [HideInInspector]
        public int InternalServerPort;
        public string SessionId;
        public string Version;
        public SessionAccessType SessionAccessType;
        public MatchLeagueType MatchLeague;
        public EntityType MatchId;
        [HideInInspector]
        public bool IsCustomGame;
        [HideInInspector]
        public MatchPlatform Platform;
        public override string ToString()
        {
            // The null-conditional accesses let an unset ExternalInfo format as an empty address
            // and port instead of throwing.
            return string.Format("Region = {0} \t ExternalInfo = {1}:{2} \t InternalServerPort = {3}", new object[] { this.Region, this.ExternalInfo?.Address, this.ExternalInfo?.Port, this.InternalServerPort });
        }
    }
}
