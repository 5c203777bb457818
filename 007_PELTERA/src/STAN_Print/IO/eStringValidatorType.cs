using System;

namespace PELTERA.STAN_Print.IO
{
    /// <summary>
    /// 文字列の検証の種類の定義
    /// </summary>
    public enum eStringValidatorType
    {
        /// <summary>値を許可する</summary>
        None,
        /// <summary>値の存在性を許可する</summary>
        Required,
        /// <summary>セル内のスペース文字を許可する</summary>
        HasCsvDelims,
        /// <summary>ブール値が文字列内に存在しているかどうかの検証</summary>
        Boolean,
        /// <summary>指定した2つの値の範囲内に文字列が指定されているかどうか</summary>
        Range,
        /// <summary>文字列を整数に変換できるか。変換できたかどうかの判定値を返す。</summary>
        Int,
        /// <summary>指定した2つの値の範囲内に整数に変換できる文字列が指定されているかどうか。コンテンツ内に値はない場合はFalse。</summary>
        IntRange,
        /// <summary>文字列を倍精度浮動小数点数に変換できるか。変換できたかどうかの判定値を返す。</summary>
        Double,
        /// <summary>指定した2つの値の範囲内に倍精度浮動小数点数に変換できる文字列が指定されているかどうか。コンテンツ内に値はない場合はFalse。</summary>
        DoubleRange,
    }

} // namespace PELTERA.STAN_Print.IO
