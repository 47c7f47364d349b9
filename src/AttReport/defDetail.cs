using System;

namespace AttReport
{
	/// <summary>
	/// レポートの1フィールドの定義
	/// </summary>
	public class defDetail
	{
		/// <summary>見出し</summary>
		public string Caption;
		/// <summary>種類（dTypeの値）</summary>
		public int Type;
		/// <summary>内容</summary>
		public string Value;
		/// <summary>計算式の左辺の種類（ValType1の位置: 1 定数値, 2 フィールド）</summary>
		public int LField;
		/// <summary>計算式の左辺の値（定数値またはフィールドNo）</summary>
		public double LVal;
		/// <summary>計算式の演算子（Calcの値）</summary>
		public int Calc;
		/// <summary>計算式の右辺の種類（ValType2の位置: 1 定数値, 2 フィールド）</summary>
		public int RField;
		/// <summary>計算式の右辺の値（定数値またはフィールドNo）</summary>
		public double RVal;
		/// <summary>ソートフラグ</summary>
		public bool Sort;
		/// <summary>合計フラグ</summary>
		public bool Total;
		/// <summary>出力時のフィールドの最大文字数</summary>
		public int FieldSize;
	}

	/// <summary>
	/// レポート項目グリッドの行
	/// </summary>
	public enum dataType
	{
		Header = 0,
		Layout = 1,
		Content = 2,
		Sort = 3,
		Total = 4,
	}

	/// <summary>
	/// 計算式の演算子（ASMDの位置: ＋, －, ×, ÷）
	/// </summary>
	public enum Calc
	{
		Plus = 0,
		Minus = 1,
		Multiple = 2,
		Division = 3,
	}
}
