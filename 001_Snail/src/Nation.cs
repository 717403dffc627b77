using System;
using System.Runtime.InteropServices;

namespace Snail
{
    /// <summary>
    /// 中国的民族定义。
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ChineseNation
    {
        /// <summary>
        /// 阿昌族。
        /// </summary>
        阿昌族āchāngzú = 39,

        /// <summary>
        /// 鄂温克族。
        /// </summary>
        鄂温克族èwēnkèzú = 45,

        /// <summary>
        /// 傈僳族。
        /// </summary>
        傈僳族lìsùzú = 20,

        /// <summary>
        /// 水族。
        /// </summary>
        水族shuǐzú = 25,

        /// <summary>
        /// 白族。
        /// </summary>
        白族báizú = 14,

        /// <summary>
        /// 高山族。
        /// </summary>
        高山族gāoshānzú = 23,

        /// <summary>
        /// 珞巴族。
        /// </summary>
        珞巴族luòbāzú = 55,

        /// <summary>
        /// 塔吉克族。
        /// </summary>
        塔吉克族tǎjíkèzú = 41,

        /// <summary>
        /// 保安族。
        /// </summary>
        保安族bǎoānzú = 47,

        /// <summary>
        /// 仡佬族。
        /// </summary>
        仡佬族gēlǎozú = 37,

        /// <summary>
        /// 满族。
        /// </summary>
        满族mǎnzú = 11,

        /// <summary>
        /// 塔塔尔族。
        /// </summary>
        塔塔尔族tǎtǎěrzú = 50,

        /// <summary>
        /// 布朗族。
        /// </summary>
        布朗族bùlǎngzú = 34,

        /// <summary>
        /// 哈尼族。
        /// </summary>
        哈尼族hānízú = 16,

        /// <summary>
        /// 毛南族。
        /// </summary>
        毛南族máonánzú = 36,

        /// <summary>
        /// 土家族。
        /// </summary>
        土家族tǔjiāzú = 15,

        /// <summary>
        /// 布依族。
        /// </summary>
        布依族bùyīzú = 9,

        /// <summary>
        /// 哈萨克族。
        /// </summary>
        哈萨克族hāsàkèzú = 17,

        /// <summary>
        /// 门巴族。
        /// </summary>
        门巴族ménbāzú = 54,

        /// <summary>
        /// 土族。
        /// </summary>
        土族tǔzú = 30,

        /// <summary>
        /// 朝鲜族。
        /// </summary>
        朝鲜族cháoxiǎnzú = 10,

        /// <summary>
        /// 汉族。
        /// </summary>
        汉族hànzú = 1,

        /// <summary>
        /// 蒙古族。
        /// </summary>
        蒙古族měnggǔzú = 2,

        /// <summary>
        /// 佤族。
        /// </summary>
        佤族wǎzú = 21,

        /// <summary>
        /// 达斡尔族。
        /// </summary>
        达斡尔族dáwòěrzú = 31,

        /// <summary>
        /// 赫哲族。
        /// </summary>
        赫哲族hèzhézú = 53,

        /// <summary>
        /// 苗族。
        /// </summary>
        苗族miáozú = 6,

        /// <summary>
        /// 维吾尔族。
        /// </summary>
        维吾尔族wéiwúěrzú = 5,

        /// <summary>
        /// 傣族。
        /// </summary>
        傣族dǎizú = 18,

        /// <summary>
        /// 回族。
        /// </summary>
        回族huízú = 3,

        /// <summary>
        /// 仫佬族。
        /// </summary>
        仫佬族mùlǎozú = 32,

        /// <summary>
        /// 乌孜别克族。
        /// </summary>
        乌孜别克族wūzībiékèzú = 43,

        /// <summary>
        /// 德昂族。
        /// </summary>
        德昂族déángzú = 46,

        /// <summary>
        /// 基诺族。
        /// </summary>
        基诺族jīnuòzú = 56,

        /// <summary>
        /// 纳西族。
        /// </summary>
        纳西族nàxīzú = 27,

        /// <summary>
        /// 锡伯族。
        /// </summary>
        锡伯族xībózu = 38,

        /// <summary>
        /// 东乡族。
        /// </summary>
        东乡族dōngxiāngzú = 26,

        /// <summary>
        /// 京族。
        /// </summary>
        京族jīngzú = 49,

        /// <summary>
        /// 怒族。
        /// </summary>
        怒族nùzú = 42,

        /// <summary>
        /// 瑶族。
        /// </summary>
        瑶族yáozú = 13,

        /// <summary>
        /// 侗族。
        /// </summary>
        侗族dòngzú = 12,

        /// <summary>
        /// 景颇族。
        /// </summary>
        景颇族jǐngpōzú = 28,

        /// <summary>
        /// 普米族。
        /// </summary>
        普米族pǔmǐzú = 40,

        /// <summary>
        /// 彝族。
        /// </summary>
        彝族yízú = 7,

        /// <summary>
        /// 独龙族。
        /// </summary>
        独龙族dúlóngzú = 51,

        /// <summary>
        /// 柯尔克孜族。
        /// </summary>
        柯尔克孜族kēěrkèzīzú = 29,

        /// <summary>
        /// 羌族。
        /// </summary>
        羌族qiāngzú = 33,

        /// <summary>
        /// 裕固族。
        /// </summary>
        裕固族yùgùzú = 48,

        /// <summary>
        /// 俄罗斯族。
        /// </summary>
        俄罗斯族éluósīzú = 44,

        /// <summary>
        /// 拉祜族。
        /// </summary>
        拉祜族lāhùzú = 24,

        /// <summary>
        /// 撒拉族。
        /// </summary>
        撒拉族sālāzú = 35,

        /// <summary>
        /// 藏族。
        /// </summary>
        藏族zàngzú = 4,

        /// <summary>
        /// 鄂伦春族。
        /// </summary>
        鄂伦春族èlúnchūnzú = 52,

        /// <summary>
        /// 黎族。
        /// </summary>
        黎族lízú = 19,

        /// <summary>
        /// 畲族。
        /// </summary>
        畲族shēzú = 22,

        /// <summary>
        /// 壮族。
        /// </summary>
        壮族zhuàngzú = 8,

        /// <summary>
        /// 其他。
        /// </summary>
        其他 = 97,

        /// <summary>
        /// 外国血统。
        /// </summary>
        外国血统 = 98
    }
}
