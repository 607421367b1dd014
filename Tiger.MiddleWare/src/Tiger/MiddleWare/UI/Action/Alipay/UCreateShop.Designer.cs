using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using Tiger.MiddleWare;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.UI;
using Tiger.Utility;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
  public partial class UCreateShop : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Lays out the branch-shop form. Most upload buttons share ChooseImage_Click, and clicking the
    /// city list reruns its selection handler.
    /// </summary>
    private void InitializeComponent()
    {
        this.label8 = new System.Windows.Forms.Label();
        this.tb_other_authorization = new System.Windows.Forms.TextBox();
        this.btn_other_authorization = new System.Windows.Forms.Button();
        this.label6 = new System.Windows.Forms.Label();
        this.lab_message = new System.Windows.Forms.Label();
        this.tb_licence_code = new System.Windows.Forms.TextBox();
        this.label19 = new System.Windows.Forms.Label();
        this.label20 = new System.Windows.Forms.Label();
        this.label21 = new System.Windows.Forms.Label();
        this.tb_licence_name = new System.Windows.Forms.TextBox();
        this.label22 = new System.Windows.Forms.Label();
        this.tb_business_certificate_expires = new System.Windows.Forms.MaskedTextBox();
        this.label24 = new System.Windows.Forms.Label();
        this.tb_licence = new System.Windows.Forms.TextBox();
        this.tb_business_certificate = new System.Windows.Forms.TextBox();
        this.label39 = new System.Windows.Forms.Label();
        this.btn_business_certificate = new System.Windows.Forms.Button();
        this.label38 = new System.Windows.Forms.Label();
        this.btn_licence = new System.Windows.Forms.Button();
        this.label37 = new System.Windows.Forms.Label();
        this.label40 = new System.Windows.Forms.Label();
        this.cmb_store_id = new System.Windows.Forms.ComboBox();
        this.label36 = new System.Windows.Forms.Label();
        this.btn_queryState = new System.Windows.Forms.Button();
        this.btn_logo_image = new System.Windows.Forms.Button();
        this.btn_audit_images = new System.Windows.Forms.Button();
        this.btn_auth_letter = new System.Windows.Forms.Button();
        this.btn_main_image = new System.Windows.Forms.Button();
        this.btn_longitudeAndlatitude = new System.Windows.Forms.Button();
        this.label34 = new System.Windows.Forms.Label();
        this.label33 = new System.Windows.Forms.Label();
        this.label32 = new System.Windows.Forms.Label();
        this.label31 = new System.Windows.Forms.Label();
        this.label30 = new System.Windows.Forms.Label();
        this.label29 = new System.Windows.Forms.Label();
        this.label28 = new System.Windows.Forms.Label();
        this.label25 = new System.Windows.Forms.Label();
        this.label15 = new System.Windows.Forms.Label();
        this.tb_logo_image = new System.Windows.Forms.TextBox();
        this.tb_auth_letter = new System.Windows.Forms.TextBox();
        this.tb_main_image = new System.Windows.Forms.TextBox();
        this.tb_business_time = new System.Windows.Forms.MaskedTextBox();
        this.tb_longitudeAndlatitude = new System.Windows.Forms.MaskedTextBox();
        this.btn_createBranch = new System.Windows.Forms.Button();
        this.cmb_category3 = new System.Windows.Forms.ComboBox();
        this.cmb_category2 = new System.Windows.Forms.ComboBox();
        this.cb_box = new System.Windows.Forms.CheckBox();
        this.cb_no_smoking = new System.Windows.Forms.CheckBox();
        this.label23 = new System.Windows.Forms.Label();
        this.tb_avg_price = new System.Windows.Forms.TextBox();
        this.label18 = new System.Windows.Forms.Label();
        this.tb_value_added = new System.Windows.Forms.TextBox();
        this.label17 = new System.Windows.Forms.Label();
        this.cb_is_operating_online = new System.Windows.Forms.CheckBox();
        this.cb_parking = new System.Windows.Forms.CheckBox();
        this.cb_wifi = new System.Windows.Forms.CheckBox();
        this.label16 = new System.Windows.Forms.Label();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.rtb_audit_images = new System.Windows.Forms.RichTextBox();
        this.label14 = new System.Windows.Forms.Label();
        this.tb_notify_mobile = new System.Windows.Forms.TextBox();
        this.label13 = new System.Windows.Forms.Label();
        this.tb_contact_number = new System.Windows.Forms.TextBox();
        this.label12 = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.rtb_address = new System.Windows.Forms.RichTextBox();
        this.label10 = new System.Windows.Forms.Label();
        this.cmb_district_code = new System.Windows.Forms.ComboBox();
        this.cmb_city_code = new System.Windows.Forms.ComboBox();
        this.cmb_province_code = new System.Windows.Forms.ComboBox();
        this.label7 = new System.Windows.Forms.Label();
        this.tb_mainBranchName = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.tb_brandName = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.cmb_category1 = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label8.Location = new System.Drawing.Point(474, 331);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(59, 12);
        this.label8.TabIndex = 193;
        this.label8.Text = "前台门面照";
        // 
        // tb_other_authorization
        // 
        this.tb_other_authorization.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_other_authorization.Location = new System.Drawing.Point(546, 328);
        this.tb_other_authorization.Name = "tb_other_authorization";
        this.tb_other_authorization.ReadOnly = true;
        this.tb_other_authorization.Size = new System.Drawing.Size(177, 21);
        this.tb_other_authorization.TabIndex = 194;
        this.tb_other_authorization.Tag = "";
        // 
        // btn_other_authorization
        // 
        this.btn_other_authorization.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_other_authorization.Location = new System.Drawing.Point(733, 326);
        this.btn_other_authorization.Name = "btn_other_authorization";
        this.btn_other_authorization.Size = new System.Drawing.Size(75, 23);
        this.btn_other_authorization.TabIndex = 195;
        this.btn_other_authorization.Text = "上传";
        this.btn_other_authorization.UseVisualStyleBackColor = true;
        this.btn_other_authorization.Click += new System.EventHandler(this.ChooseImage_Click);
        // 
        // label6
        // 
        this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label6.Location = new System.Drawing.Point(809, 356);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(145, 74);
        this.label6.TabIndex = 192;
        this.label6.Text = "使用说明：审核照片；环境照片；客户点菜照片；后厨图片；收银台图片；餐饮证；营业执照；VI视觉；操作照片；其他";
        // 
        // lab_message
        // 
        this.lab_message.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lab_message.Location = new System.Drawing.Point(483, 140);
        this.lab_message.Name = "lab_message";
        this.lab_message.Size = new System.Drawing.Size(442, 49);
        this.lab_message.TabIndex = 183;
        // 
        // tb_licence_code
        // 
        this.tb_licence_code.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_licence_code.Location = new System.Drawing.Point(545, 220);
        this.tb_licence_code.Name = "tb_licence_code";
        this.tb_licence_code.Size = new System.Drawing.Size(262, 21);
        this.tb_licence_code.TabIndex = 178;
        // 
        // label19
        // 
        this.label19.AutoSize = true;
        this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label19.Location = new System.Drawing.Point(485, 196);
        this.label19.Name = "label19";
        this.label19.Size = new System.Drawing.Size(59, 12);
        this.label19.TabIndex = 176;
        this.label19.Text = "餐饮执照";
        // 
        // label20
        // 
        this.label20.AutoSize = true;
        this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label20.Location = new System.Drawing.Point(461, 226);
        this.label20.Name = "label20";
        this.label20.Size = new System.Drawing.Size(83, 12);
        this.label20.TabIndex = 177;
        this.label20.Text = "经营在线支付";
        // 
        // label21
        // 
        this.label21.AutoSize = true;
        this.label21.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label21.Location = new System.Drawing.Point(461, 250);
        this.label21.Name = "label21";
        this.label21.Size = new System.Drawing.Size(83, 12);
        this.label21.TabIndex = 179;
        this.label21.Text = "经营是否合法";
        // 
        // tb_licence_name
        // 
        this.tb_licence_name.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_licence_name.Location = new System.Drawing.Point(545, 247);
        this.tb_licence_name.Name = "tb_licence_name";
        this.tb_licence_name.Size = new System.Drawing.Size(262, 21);
        this.tb_licence_name.TabIndex = 180;
        // 
        // label22
        // 
        this.label22.AutoSize = true;
        this.label22.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label22.Location = new System.Drawing.Point(473, 277);
        this.label22.Name = "label22";
        this.label22.Size = new System.Drawing.Size(71, 12);
        this.label22.TabIndex = 181;
        this.label22.Text = "商户简介图片";
        // 
        // tb_business_certificate_expires
        // 
        this.tb_business_certificate_expires.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_business_certificate_expires.Location = new System.Drawing.Point(545, 301);
        this.tb_business_certificate_expires.Mask = "0000-00-00";
        this.tb_business_certificate_expires.Name = "tb_business_certificate_expires";
        this.tb_business_certificate_expires.Size = new System.Drawing.Size(262, 21);
        this.tb_business_certificate_expires.TabIndex = 184;
        this.tb_business_certificate_expires.Text = "";
        this.tb_business_certificate_expires.ValidatingType = typeof(System.DateTime);
        // 
        // label24
        // 
        this.label24.AutoSize = true;
        this.label24.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label24.Location = new System.Drawing.Point(461, 304);
        this.label24.Name = "label24";
        this.label24.Size = new System.Drawing.Size(83, 12);
        this.label24.TabIndex = 182;
        this.label24.Text = "其他授权函(非必填)";
        // 
        // tb_licence
        // 
        this.tb_licence.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_licence.Location = new System.Drawing.Point(545, 193);
        this.tb_licence.Name = "tb_licence";
        this.tb_licence.ReadOnly = true;
        this.tb_licence.Size = new System.Drawing.Size(177, 21);
        this.tb_licence.TabIndex = 185;
        this.tb_licence.Tag = "";
        // 
        // tb_business_certificate
        // 
        this.tb_business_certificate.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_business_certificate.Location = new System.Drawing.Point(545, 274);
        this.tb_business_certificate.Name = "tb_business_certificate";
        this.tb_business_certificate.ReadOnly = true;
        this.tb_business_certificate.Size = new System.Drawing.Size(177, 21);
        this.tb_business_certificate.TabIndex = 186;
        this.tb_business_certificate.Tag = "";
        // 
        // label39
        // 
        this.label39.AutoSize = true;
        this.label39.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label39.Location = new System.Drawing.Point(809, 249);
        this.label39.Name = "label39";
        this.label39.Size = new System.Drawing.Size(113, 12);
        this.label39.TabIndex = 191;
        this.label39.Text = "支付宝授权书(非必填)";
        // 
        // btn_business_certificate
        // 
        this.btn_business_certificate.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_business_certificate.Location = new System.Drawing.Point(732, 272);
        this.btn_business_certificate.Name = "btn_business_certificate";
        this.btn_business_certificate.Size = new System.Drawing.Size(75, 23);
        this.btn_business_certificate.TabIndex = 187;
        this.btn_business_certificate.Text = "上传";
        this.btn_business_certificate.UseVisualStyleBackColor = true;
        this.btn_business_certificate.Click += new System.EventHandler(this.ChooseImage_Click);
        // 
        // label38
        // 
        this.label38.AutoSize = true;
        this.label38.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label38.Location = new System.Drawing.Point(809, 225);
        this.label38.Name = "label38";
        this.label38.Size = new System.Drawing.Size(35, 12);
        this.label38.TabIndex = 190;
        this.label38.Text = "门头照";
        // 
        // btn_licence
        // 
        this.btn_licence.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_licence.Location = new System.Drawing.Point(732, 191);
        this.btn_licence.Name = "btn_licence";
        this.btn_licence.Size = new System.Drawing.Size(75, 23);
        this.btn_licence.TabIndex = 188;
        this.btn_licence.Text = "上传";
        this.btn_licence.UseVisualStyleBackColor = true;
        this.btn_licence.Click += new System.EventHandler(this.ChooseImage_Click);
        // 
        // label37
        // 
        this.label37.AutoSize = true;
        this.label37.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label37.Location = new System.Drawing.Point(809, 198);
        this.label37.Name = "label37";
        this.label37.Size = new System.Drawing.Size(35, 12);
        this.label37.TabIndex = 189;
        this.label37.Text = "执照照";
        // 
        // label40
        // 
        this.label40.AutoSize = true;
        this.label40.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label40.Location = new System.Drawing.Point(339, 253);
        this.label40.Name = "label40";
        this.label40.Size = new System.Drawing.Size(35, 12);
        this.label40.TabIndex = 175;
        this.label40.Text = "门头照";
        // 
        // cmb_store_id
        // 
        this.cmb_store_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb_store_id.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cmb_store_id.FormattingEnabled = true;
        this.cmb_store_id.Location = new System.Drawing.Point(90, 36);
        this.cmb_store_id.Name = "cmb_store_id";
        this.cmb_store_id.Size = new System.Drawing.Size(241, 20);
        this.cmb_store_id.TabIndex = 174;
        // 
        // label36
        // 
        this.label36.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label36.Location = new System.Drawing.Point(90, 441);
        this.label36.Name = "label36";
        this.label36.Size = new System.Drawing.Size(372, 89);
        this.label36.TabIndex = 173;
        this.label36.Text = "申请大于30天有效\r\n一经提交不可修改，包含经纬度等信息以做实地认证\r\n支付宝会员店会根据用户上传的照片做智能审核，审核结果会通过短信告知商户";
        // 
        // btn_queryState
        // 
        this.btn_queryState.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_queryState.Location = new System.Drawing.Point(662, 477);
        this.btn_queryState.Name = "btn_queryState";
        this.btn_queryState.Size = new System.Drawing.Size(107, 40);
        this.btn_queryState.TabIndex = 172;
        this.btn_queryState.Text = "查询开店状态";
        this.btn_queryState.UseVisualStyleBackColor = true;
        this.btn_queryState.Click += new System.EventHandler(this.btn_queryState_Click);
        // 
        // btn_logo_image
        // 
        this.btn_logo_image.AccessibleName = "";
        this.btn_logo_image.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_logo_image.Location = new System.Drawing.Point(254, 389);
        this.btn_logo_image.Name = "btn_logo_image";
        this.btn_logo_image.Size = new System.Drawing.Size(77, 23);
        this.btn_logo_image.TabIndex = 171;
        this.btn_logo_image.Text = "上传";
        this.btn_logo_image.UseVisualStyleBackColor = true;
        this.btn_logo_image.Click += new System.EventHandler(this.ChooseImage_Click);
        // 
        // btn_audit_images
        // 
        this.btn_audit_images.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_audit_images.Location = new System.Drawing.Point(732, 45);
        this.btn_audit_images.Name = "btn_audit_images";
        this.btn_audit_images.Size = new System.Drawing.Size(75, 88);
        this.btn_audit_images.TabIndex = 170;
        this.btn_audit_images.Text = "上传";
        this.btn_audit_images.UseVisualStyleBackColor = true;
        this.btn_audit_images.Click += new System.EventHandler(this.rtb_audit_images_Click);
        // 
        // btn_auth_letter
        // 
        this.btn_auth_letter.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_auth_letter.Location = new System.Drawing.Point(254, 416);
        this.btn_auth_letter.Name = "btn_auth_letter";
        this.btn_auth_letter.Size = new System.Drawing.Size(77, 23);
        this.btn_auth_letter.TabIndex = 169;
        this.btn_auth_letter.Text = "上传";
        this.btn_auth_letter.UseVisualStyleBackColor = true;
        this.btn_auth_letter.Click += new System.EventHandler(this.ChooseImage_Click);
        // 
        // btn_main_image
        // 
        this.btn_main_image.AccessibleName = "";
        this.btn_main_image.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_main_image.Location = new System.Drawing.Point(254, 112);
        this.btn_main_image.Name = "btn_main_image";
        this.btn_main_image.Size = new System.Drawing.Size(77, 23);
        this.btn_main_image.TabIndex = 168;
        this.btn_main_image.Text = "上传";
        this.btn_main_image.UseVisualStyleBackColor = true;
        this.btn_main_image.Click += new System.EventHandler(this.ChooseImage_Click);
        // 
        // btn_longitudeAndlatitude
        // 
        this.btn_longitudeAndlatitude.AccessibleName = "";
        this.btn_longitudeAndlatitude.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_longitudeAndlatitude.Location = new System.Drawing.Point(254, 192);
        this.btn_longitudeAndlatitude.Name = "btn_longitudeAndlatitude";
        this.btn_longitudeAndlatitude.Size = new System.Drawing.Size(77, 23);
        this.btn_longitudeAndlatitude.TabIndex = 167;
        this.btn_longitudeAndlatitude.Text = "转坐标";
        this.btn_longitudeAndlatitude.UseVisualStyleBackColor = true;
        this.btn_longitudeAndlatitude.Click += new System.EventHandler(this.btn_longitudeAndlatitude_Click);
        // 
        // label34
        // 
        this.label34.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label34.Location = new System.Drawing.Point(809, 49);
        this.label34.Name = "label34";
        this.label34.Size = new System.Drawing.Size(134, 85);
        this.label34.TabIndex = 166;
        this.label34.Text = "营业时间";
        // 
        // label33
        // 
        this.label33.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label33.Location = new System.Drawing.Point(336, 118);
        this.label33.Name = "label33";
        this.label33.Size = new System.Drawing.Size(114, 12);
        this.label33.TabIndex = 165;
        this.label33.Text = "人均(元)";
        // 
        // label32
        // 
        this.label32.AutoSize = true;
        this.label32.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label32.Location = new System.Drawing.Point(337, 170);
        this.label32.Name = "label32";
        this.label32.Size = new System.Drawing.Size(35, 12);
        this.label32.TabIndex = 164;
        this.label32.Text = "联系人执照有效期";
        // 
        // label31
        // 
        this.label31.AutoSize = true;
        this.label31.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label31.Location = new System.Drawing.Point(337, 198);
        this.label31.Name = "label31";
        this.label31.Size = new System.Drawing.Size(35, 12);
        this.label31.TabIndex = 163;
        this.label31.Text = "门店地址";
        // 
        // label30
        // 
        this.label30.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label30.Location = new System.Drawing.Point(90, 272);
        this.label30.Name = "label30";
        this.label30.Size = new System.Drawing.Size(308, 63);
        this.label30.TabIndex = 162;
        this.label30.Text = "增值";
        // 
        // label29
        // 
        this.label29.AutoSize = true;
        this.label29.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label29.Location = new System.Drawing.Point(337, 225);
        this.label29.Name = "label29";
        this.label29.Size = new System.Drawing.Size(35, 12);
        this.label29.TabIndex = 161;
        this.label29.Text = "联系人";
        // 
        // label28
        // 
        this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label28.Location = new System.Drawing.Point(338, 142);
        this.label28.Name = "label28";
        this.label28.Size = new System.Drawing.Size(146, 18);
        this.label28.TabIndex = 160;
        this.label28.Text = "总部名称";
        // 
        // label25
        // 
        this.label25.AutoSize = true;
        this.label25.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label25.Location = new System.Drawing.Point(337, 91);
        this.label25.Name = "label25";
        this.label25.Size = new System.Drawing.Size(35, 12);
        this.label25.TabIndex = 159;
        this.label25.Text = "门面照";
        // 
        // label15
        // 
        this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label15.Location = new System.Drawing.Point(92, 59);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(343, 26);
        this.label15.TabIndex = 158;
        this.label15.Text = "请确认该类目是否支持商户审核\r\n选择支持商户审核的类目申请门店可即时获得审核反馈";
        // 
        // tb_logo_image
        // 
        this.tb_logo_image.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_logo_image.Location = new System.Drawing.Point(90, 390);
        this.tb_logo_image.Name = "tb_logo_image";
        this.tb_logo_image.ReadOnly = true;
        this.tb_logo_image.Size = new System.Drawing.Size(158, 21);
        this.tb_logo_image.TabIndex = 157;
        this.tb_logo_image.Tag = "";
        // 
        // tb_auth_letter
        // 
        this.tb_auth_letter.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_auth_letter.Location = new System.Drawing.Point(90, 417);
        this.tb_auth_letter.Name = "tb_auth_letter";
        this.tb_auth_letter.ReadOnly = true;
        this.tb_auth_letter.Size = new System.Drawing.Size(158, 21);
        this.tb_auth_letter.TabIndex = 155;
        this.tb_auth_letter.Tag = "";
        // 
        // tb_main_image
        // 
        this.tb_main_image.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_main_image.Location = new System.Drawing.Point(90, 113);
        this.tb_main_image.Name = "tb_main_image";
        this.tb_main_image.ReadOnly = true;
        this.tb_main_image.Size = new System.Drawing.Size(158, 21);
        this.tb_main_image.TabIndex = 156;
        this.tb_main_image.Tag = "";
        // 
        // tb_business_time
        // 
        this.tb_business_time.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_business_time.Location = new System.Drawing.Point(545, 353);
        this.tb_business_time.Name = "tb_business_time";
        this.tb_business_time.Size = new System.Drawing.Size(262, 21);
        this.tb_business_time.TabIndex = 154;
        this.tb_business_time.Text = "";
        // 
        // tb_longitudeAndlatitude
        // 
        this.tb_longitudeAndlatitude.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_longitudeAndlatitude.Location = new System.Drawing.Point(90, 193);
        this.tb_longitudeAndlatitude.Name = "tb_longitudeAndlatitude";
        this.tb_longitudeAndlatitude.ReadOnly = true;
        this.tb_longitudeAndlatitude.Size = new System.Drawing.Size(158, 21);
        this.tb_longitudeAndlatitude.TabIndex = 153;
        this.tb_longitudeAndlatitude.Tag = "";
        // 
        // btn_createBranch
        // 
        this.btn_createBranch.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btn_createBranch.Location = new System.Drawing.Point(502, 477);
        this.btn_createBranch.Name = "btn_createBranch";
        this.btn_createBranch.Size = new System.Drawing.Size(114, 40);
        this.btn_createBranch.TabIndex = 119;
        this.btn_createBranch.Text = "开分店";
        this.btn_createBranch.UseVisualStyleBackColor = true;
        this.btn_createBranch.Click += new System.EventHandler(this.btn_createBranch_Click);
        // 
        // cmb_category3
        // 
        this.cmb_category3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb_category3.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cmb_category3.FormattingEnabled = true;
        this.cmb_category3.Location = new System.Drawing.Point(254, 86);
        this.cmb_category3.Name = "cmb_category3";
        this.cmb_category3.Size = new System.Drawing.Size(77, 20);
        this.cmb_category3.TabIndex = 152;
        this.cmb_category3.SelectedIndexChanged += new System.EventHandler(this.cmb_category3_SelectedIndexChanged);
        // 
        // cmb_category2
        // 
        this.cmb_category2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb_category2.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cmb_category2.FormattingEnabled = true;
        this.cmb_category2.Location = new System.Drawing.Point(171, 86);
        this.cmb_category2.Name = "cmb_category2";
        this.cmb_category2.Size = new System.Drawing.Size(77, 20);
        this.cmb_category2.TabIndex = 151;
        this.cmb_category2.SelectedIndexChanged += new System.EventHandler(this.cmb_category2_SelectedIndexChanged);
        // 
        // cb_box
        // 
        this.cb_box.AutoSize = true;
        this.cb_box.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cb_box.Location = new System.Drawing.Point(712, 433);
        this.cb_box.Name = "cb_box";
        this.cb_box.Size = new System.Drawing.Size(72, 16);
        this.cb_box.TabIndex = 150;
        this.cb_box.Text = "择优录取包箱";
        this.cb_box.UseVisualStyleBackColor = true;
        // 
        // cb_no_smoking
        // 
        this.cb_no_smoking.AutoSize = true;
        this.cb_no_smoking.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cb_no_smoking.Location = new System.Drawing.Point(546, 458);
        this.cb_no_smoking.Name = "cb_no_smoking";
        this.cb_no_smoking.Size = new System.Drawing.Size(84, 16);
        this.cb_no_smoking.TabIndex = 149;
        this.cb_no_smoking.Text = "禁止吸烟区";
        this.cb_no_smoking.UseVisualStyleBackColor = true;
        // 
        // label23
        // 
        this.label23.AutoSize = true;
        this.label23.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label23.Location = new System.Drawing.Point(13, 420);
        this.label23.Name = "label23";
        this.label23.Size = new System.Drawing.Size(71, 12);
        this.label23.TabIndex = 148;
        this.label23.Text = "logo(正方形)";
        // 
        // tb_avg_price
        // 
        this.tb_avg_price.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_avg_price.Location = new System.Drawing.Point(545, 406);
        this.tb_avg_price.Name = "tb_avg_price";
        this.tb_avg_price.Size = new System.Drawing.Size(262, 21);
        this.tb_avg_price.TabIndex = 147;
        this.tb_avg_price.Text = "";
        // 
        // label18
        // 
        this.label18.AutoSize = true;
        this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label18.Location = new System.Drawing.Point(485, 411);
        this.label18.Name = "label18";
        this.label18.Size = new System.Drawing.Size(59, 12);
        this.label18.TabIndex = 146;
        this.label18.Text = "个性化设施";
        // 
        // tb_value_added
        // 
        this.tb_value_added.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_value_added.Location = new System.Drawing.Point(545, 379);
        this.tb_value_added.Name = "tb_value_added";
        this.tb_value_added.Size = new System.Drawing.Size(262, 21);
        this.tb_value_added.TabIndex = 145;
        // 
        // label17
        // 
        this.label17.AutoSize = true;
        this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label17.Location = new System.Drawing.Point(485, 383);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(59, 12);
        this.label17.TabIndex = 144;
        this.label17.Text = "不支持审核";
        // 
        // cb_is_operating_online
        // 
        this.cb_is_operating_online.AutoSize = true;
        this.cb_is_operating_online.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cb_is_operating_online.Location = new System.Drawing.Point(636, 458);
        this.cb_is_operating_online.Name = "cb_is_operating_online";
        this.cb_is_operating_online.Size = new System.Drawing.Size(120, 16);
        this.cb_is_operating_online.TabIndex = 143;
        this.cb_is_operating_online.Text = "支付宝快捷支付";
        this.cb_is_operating_online.UseVisualStyleBackColor = true;
        // 
        // cb_parking
        // 
        this.cb_parking.AutoSize = true;
        this.cb_parking.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cb_parking.Location = new System.Drawing.Point(546, 434);
        this.cb_parking.Name = "cb_parking";
        this.cb_parking.Size = new System.Drawing.Size(72, 16);
        this.cb_parking.TabIndex = 142;
        this.cb_parking.Text = "免费停车";
        this.cb_parking.UseVisualStyleBackColor = true;
        // 
        // cb_wifi
        // 
        this.cb_wifi.AutoSize = true;
        this.cb_wifi.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cb_wifi.Location = new System.Drawing.Point(636, 433);
        this.cb_wifi.Name = "cb_wifi";
        this.cb_wifi.Size = new System.Drawing.Size(60, 16);
        this.cb_wifi.TabIndex = 141;
        this.cb_wifi.Text = "免费WIFI";
        this.cb_wifi.UseVisualStyleBackColor = true;
        // 
        // label16
        // 
        this.label16.AutoSize = true;
        this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label16.Location = new System.Drawing.Point(485, 356);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(59, 12);
        this.label16.TabIndex = 140;
        this.label16.Text = "支持审核";
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.rtb_audit_images);
        this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.groupBox1.Location = new System.Drawing.Point(480, 30);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(242, 106);
        this.groupBox1.TabIndex = 139;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "";
        // 
        // rtb_audit_images
        // 
        this.rtb_audit_images.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rtb_audit_images.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rtb_audit_images.Location = new System.Drawing.Point(3, 17);
        this.rtb_audit_images.Name = "rtb_audit_images";
        this.rtb_audit_images.ReadOnly = true;
        this.rtb_audit_images.Size = new System.Drawing.Size(236, 86);
        this.rtb_audit_images.TabIndex = 0;
        this.rtb_audit_images.Tag = "";
        this.rtb_audit_images.Text = "";
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label14.Location = new System.Drawing.Point(27, 116);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(59, 12);
        this.label14.TabIndex = 138;
        this.label14.Text = "门店类目1";
        // 
        // tb_notify_mobile
        // 
        this.tb_notify_mobile.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_notify_mobile.Location = new System.Drawing.Point(90, 335);
        this.tb_notify_mobile.Name = "tb_notify_mobile";
        this.tb_notify_mobile.Size = new System.Drawing.Size(241, 21);
        this.tb_notify_mobile.TabIndex = 137;
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label13.Location = new System.Drawing.Point(29, 338);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(59, 12);
        this.label13.TabIndex = 136;
        this.label13.Text = "执照简称";
        // 
        // tb_contact_number
        // 
        this.tb_contact_number.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_contact_number.Location = new System.Drawing.Point(90, 166);
        this.tb_contact_number.Name = "tb_contact_number";
        this.tb_contact_number.Size = new System.Drawing.Size(241, 21);
        this.tb_contact_number.TabIndex = 135;
        // 
        // label12
        // 
        this.label12.AutoSize = true;
        this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label12.Location = new System.Drawing.Point(27, 169);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(59, 12);
        this.label12.TabIndex = 134;
        this.label12.Text = "门店类目3";
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label11.Location = new System.Drawing.Point(27, 196);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(59, 12);
        this.label11.TabIndex = 133;
        this.label11.Text = "营业执照经度纬度";
        // 
        // rtb_address
        // 
        this.rtb_address.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rtb_address.Location = new System.Drawing.Point(90, 249);
        this.rtb_address.MaxLength = 50;
        this.rtb_address.Name = "rtb_address";
        this.rtb_address.Size = new System.Drawing.Size(241, 21);
        this.rtb_address.TabIndex = 132;
        this.rtb_address.Text = "";
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label10.Location = new System.Drawing.Point(27, 252);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(59, 12);
        this.label10.TabIndex = 131;
        this.label10.Text = "门店地址";
        // 
        // cmb_district_code
        // 
        this.cmb_district_code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb_district_code.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cmb_district_code.FormattingEnabled = true;
        this.cmb_district_code.Location = new System.Drawing.Point(254, 221);
        this.cmb_district_code.Name = "cmb_district_code";
        this.cmb_district_code.Size = new System.Drawing.Size(77, 20);
        this.cmb_district_code.TabIndex = 130;
        // 
        // cmb_city_code
        // 
        this.cmb_city_code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb_city_code.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cmb_city_code.FormattingEnabled = true;
        this.cmb_city_code.Location = new System.Drawing.Point(171, 220);
        this.cmb_city_code.Name = "cmb_city_code";
        this.cmb_city_code.Size = new System.Drawing.Size(77, 20);
        this.cmb_city_code.TabIndex = 129;
        this.cmb_city_code.SelectedIndexChanged += new System.EventHandler(this.cmb_city_code_SelectedIndexChanged);
        this.cmb_city_code.Click += new System.EventHandler(this.cmb_city_code_SelectedIndexChanged);
        // 
        // cmb_province_code
        // 
        this.cmb_province_code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb_province_code.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cmb_province_code.FormattingEnabled = true;
        this.cmb_province_code.Location = new System.Drawing.Point(90, 220);
        this.cmb_province_code.Name = "cmb_province_code";
        this.cmb_province_code.Size = new System.Drawing.Size(77, 20);
        this.cmb_province_code.TabIndex = 128;
        this.cmb_province_code.SelectedIndexChanged += new System.EventHandler(this.cmb_province_code_SelectedIndexChanged);
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label7.Location = new System.Drawing.Point(27, 225);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(59, 12);
        this.label7.TabIndex = 127;
        this.label7.Text = "门店类目2";
        // 
        // tb_mainBranchName
        // 
        this.tb_mainBranchName.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_mainBranchName.Location = new System.Drawing.Point(90, 139);
        this.tb_mainBranchName.Name = "tb_mainBranchName";
        this.tb_mainBranchName.Size = new System.Drawing.Size(241, 21);
        this.tb_mainBranchName.TabIndex = 126;
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label5.Location = new System.Drawing.Point(27, 142);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(59, 12);
        this.label5.TabIndex = 125;
        this.label5.Text = "门店类目2";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label4.Location = new System.Drawing.Point(27, 393);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(59, 12);
        this.label4.TabIndex = 124;
        this.label4.Text = "logo";
        // 
        // tb_brandName
        // 
        this.tb_brandName.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tb_brandName.Location = new System.Drawing.Point(90, 363);
        this.tb_brandName.Name = "tb_brandName";
        this.tb_brandName.Size = new System.Drawing.Size(241, 21);
        this.tb_brandName.TabIndex = 123;
        this.tb_brandName.Text = "";
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label3.Location = new System.Drawing.Point(27, 366);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(59, 12);
        this.label3.TabIndex = 122;
        this.label3.Text = "品牌名称";
        // 
        // cmb_category1
        // 
        this.cmb_category1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb_category1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cmb_category1.FormattingEnabled = true;
        this.cmb_category1.Location = new System.Drawing.Point(90, 86);
        this.cmb_category1.Name = "cmb_category1";
        this.cmb_category1.Size = new System.Drawing.Size(77, 20);
        this.cmb_category1.TabIndex = 121;
        this.cmb_category1.SelectedIndexChanged += new System.EventHandler(this.cmb_category1_SelectedIndexChanged);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label2.Location = new System.Drawing.Point(27, 90);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(59, 12);
        this.label2.TabIndex = 120;
        this.label2.Text = "门店类目1";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label1.Location = new System.Drawing.Point(3, 39);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(83, 12);
        this.label1.TabIndex = 118;
        this.label1.Text = "所属门店编码";
        // 
        // label9
        // 
        this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label9.Location = new System.Drawing.Point(500, 520);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(453, 53);
        this.label9.TabIndex = 196;
        this.label9.Text = "图片上传格式，请严格遵守：\r\n支付宝口碑门店图片要求\r\n整体要求：1-张贴式门头照，2-纵深照，大场景照，3-正方形【不能是长方形】logo（用正面图）";
        // 
        // UCreateShop
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.label9);
        this.Controls.Add(this.label8);
        this.Controls.Add(this.tb_other_authorization);
        this.Controls.Add(this.btn_other_authorization);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.lab_message);
        this.Controls.Add(this.tb_licence_code);
        this.Controls.Add(this.label19);
        this.Controls.Add(this.label20);
        this.Controls.Add(this.label21);
        this.Controls.Add(this.tb_licence_name);
        this.Controls.Add(this.label22);
        this.Controls.Add(this.tb_business_certificate_expires);
        this.Controls.Add(this.label24);
        this.Controls.Add(this.tb_licence);
        this.Controls.Add(this.tb_business_certificate);
        this.Controls.Add(this.label39);
        this.Controls.Add(this.btn_business_certificate);
        this.Controls.Add(this.label38);
        this.Controls.Add(this.btn_licence);
        this.Controls.Add(this.label37);
        this.Controls.Add(this.label40);
        this.Controls.Add(this.cmb_store_id);
        this.Controls.Add(this.label36);
        this.Controls.Add(this.btn_queryState);
        this.Controls.Add(this.btn_logo_image);
        this.Controls.Add(this.btn_audit_images);
        this.Controls.Add(this.btn_auth_letter);
        this.Controls.Add(this.btn_main_image);
        this.Controls.Add(this.btn_longitudeAndlatitude);
        this.Controls.Add(this.label34);
        this.Controls.Add(this.label33);
        this.Controls.Add(this.label32);
        this.Controls.Add(this.label31);
        this.Controls.Add(this.label30);
        this.Controls.Add(this.label29);
        this.Controls.Add(this.label28);
        this.Controls.Add(this.label25);
        this.Controls.Add(this.label15);
        this.Controls.Add(this.tb_logo_image);
        this.Controls.Add(this.tb_auth_letter);
        this.Controls.Add(this.tb_main_image);
        this.Controls.Add(this.tb_business_time);
        this.Controls.Add(this.tb_longitudeAndlatitude);
        this.Controls.Add(this.btn_createBranch);
        this.Controls.Add(this.cmb_category3);
        this.Controls.Add(this.cmb_category2);
        this.Controls.Add(this.cb_box);
        this.Controls.Add(this.cb_no_smoking);
        this.Controls.Add(this.label23);
        this.Controls.Add(this.tb_avg_price);
        this.Controls.Add(this.label18);
        this.Controls.Add(this.tb_value_added);
        this.Controls.Add(this.label17);
        this.Controls.Add(this.cb_is_operating_online);
        this.Controls.Add(this.cb_parking);
        this.Controls.Add(this.cb_wifi);
        this.Controls.Add(this.label16);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.label14);
        this.Controls.Add(this.tb_notify_mobile);
        this.Controls.Add(this.label13);
        this.Controls.Add(this.tb_contact_number);
        this.Controls.Add(this.label12);
        this.Controls.Add(this.label11);
        this.Controls.Add(this.rtb_address);
        this.Controls.Add(this.label10);
        this.Controls.Add(this.cmb_district_code);
        this.Controls.Add(this.cmb_city_code);
        this.Controls.Add(this.cmb_province_code);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.tb_mainBranchName);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.tb_brandName);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.cmb_category1);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Name = "UCreateShop";
        this.Size = new System.Drawing.Size(956, 589);
        this.Load += new System.EventHandler(this.FrmCreateAlipayShop_Load);
        this.groupBox1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

  }
}
