<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCOptionSelector.ascx.cs" Inherits="LBInGrid.UCOptionSelector" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<telerik:RadListBox ID="rlbAvail" runat="server" DataTextField="Name" DataValueField="ID" AllowTransfer="true" TransferToID="rlbUsed" />
<telerik:RadListBox ID="rlbUsed" runat="server" DataTextField="Name" DataValueField="ID" />
