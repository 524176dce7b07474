/*
 * Exposes four read-only string attributes through getters on GetAttribute; Meta uses the fixed
 * name "storage-operation", and this class appears in the class-name arrays of both
 * StorageLocalDisk and StorageRaidBattery.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The long-running operation on a disk, battery or virtual drive (storageOperation).
    /// </summary>
    public class StorageOperation : ManagedObject
    {
        public static readonly UcsPropertyMeta CurrentLropMeta = new UcsPropertyMeta("CurrentLrop", "currentLrop", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ElapsedSecondsMeta = new UcsPropertyMeta("ElapsedSeconds", "elapsedSeconds", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta LropInProgressMeta = new UcsPropertyMeta("LropInProgress", "lropInProgress", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// ProgressPercent and ElapsedSeconds are text. If both parse and the percent is above
        /// zero, a rough total time is elapsed times 100 divided by percent, for example 30 seconds
        /// at 25 gives 120. A percent of zero must be handled before dividing.
        /// </summary>
        public static readonly UcsPropertyMeta ProgressPercentMeta = new UcsPropertyMeta("ProgressPercent", "progressPercent", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageOperation", "storageOperation", "storage-operation", new string[] { }, CurrentLropMeta, ElapsedSecondsMeta, LropInProgressMeta, ProgressPercentMeta);

        public StorageOperation()
            : base(Meta.XmlTag)
        {
        }

        public string CurrentLrop
        {
            get { return GetAttribute(CurrentLropMeta); }
        }

        public string ElapsedSeconds
        {
            get { return GetAttribute(ElapsedSecondsMeta); }
        }

        public string LropInProgress
        {
            get { return GetAttribute(LropInProgressMeta); }
        }

        public string ProgressPercent
        {
            get { return GetAttribute(ProgressPercentMeta); }
        }
    }
}
