/*
 * Gives each user command a fixed number: 0 to 6 in sequence, then 98 and 99 set apart.
 */
namespace PELTERA.XSection {
    /// <summary>
    /// ユーザコマンドのプログラム定義
    /// </summary>
    public enum Command {
        サーバプログラム起動 = 0,
        データ入力フォーム表示_断面算定 = 1,
        データ入力フォーム表示_材料定義 = 2,
        データ入力フォーム表示_一本部材指定 = 3,
        データ入力フォーム表示_断面定義一覧 = 4,
        断面算定実行 = 5,
        結果リスト表示 = 6,
        サーバプログラム_保存 = 98,
        サーバプログラム_終了 = 99
    }
}
