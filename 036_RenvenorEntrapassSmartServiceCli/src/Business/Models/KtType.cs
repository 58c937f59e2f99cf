namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Controller models. Values run 0 to 9 with no gaps. KT400 keeps 5 as in the obsolete KTType,
    /// but 6 to 9 stand for other models there, so don't cast between the two.
    /// </summary>
    public enum KtType
    {
        /// <summary>
        /// (KT-200)
        /// </summary>
        KT200 = 0,
        /// <summary>
        /// (KT-300)
        /// </summary>
        KT300 = 1,
        /// <summary>
        /// (KT-100)
        /// </summary>
        KT100 = 2,
        /// <summary>
        /// Continuum NCC
        /// </summary>
        KT_NCC = 3,
        /// <summary>
        /// (KT-IP)
        /// </summary>
        KT_IP = 4,
        /// <summary>
        /// (KT-400)
        /// </summary>
        KT400 = 5,
        /// <summary>
        /// (KTES)
        /// </summary>
        KTES = 6,
        /// <summary>
        /// (KT-401)
        /// </summary>
        KT401 = 7,
        /// <summary>
        /// (KT-Lite)
        /// </summary>
        KT_Lite = 8,
        /// <summary>
        /// (KT-1)
        /// </summary>
        KTONE = 9,
        // The ioSmart controllers (KTTypes numbers), whose readers the controller screen lists by module.
        KT2C90X = 66,
        // The other controllers 041 names (KTTypes numbers): the HR types and the controller wizard's types.
        HR04 = 33,
        HR04I = 34,
        HR04M = 35,
        HR04T = 36,
        HR04TS = 37,
        HR04U = 38,
        HR04UPOE = 39,
        HR16 = 40,
        KT3_Loop = 68,
        KT400_Intellikey = 70,
        KT400_IntellikeyApollo = 71,
        KT410V2 = 76,
        KT410_IntellikeyApollo = 77
    }
}
