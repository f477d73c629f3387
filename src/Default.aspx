<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="LBInGrid._Default" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Src="UCOptionSelector.ascx" TagName="UCOptionSelector" TagPrefix="uc1" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
    
        <telerik:RadScriptManager runat="server" ID="RadScriptManager1" />

        <div style="min-height: 230px; width: 840px; height: 230px; max-height: 230px">
        <telerik:RadGrid ID="rgContent" DataSourceID="odsShippingItems" AutoGenerateColumns="false" AllowPaging="false" GridLines="None" 
                runat="server" ShowStatusBar="true" AllowAutomaticUpdates="True" 
                AllowAutomaticInserts="True"
                AllowSorting="true" AutoGenerateEditColumn="true" OnUpdateCommand="rgContent_UpdateCommand">
            <MasterTableView DataKeyNames="ID" EnableViewState="true" >
                    <Columns>
                        <telerik:GridEditCommandColumn ButtonType="PushButton" EditText="Edit" UpdateText="Done" />
                        <telerik:GridBoundColumn DataField="ID" HeaderText="ID" UniqueName="ID"></telerik:GridBoundColumn>
                        <telerik:GridTemplateColumn DataField="Name" HeaderText="Name" UniqueName="Name">
                            <ItemTemplate>
                                <asp:Label ID="lblName" Text='<%#Eval("Name")%>' runat="server"></asp:Label>
                            </ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="tbEditName" runat="server" Width="40px" Text='<%#Eval("Name")%>'></asp:TextBox>
                            </EditItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Shipping Options">
                            <ItemTemplate>
                                <uc1:UCOptionSelector ID="ucOptionSelector" runat="server" 
                                    AssignedValsDataSource='<%#Eval("SOptions") %>'
                                    AvailValsDataSourceID="odsAvailableShippingOptions"
                                    ShowOnlyUsed="true"
                                />
                            </ItemTemplate>
                            <EditItemTemplate>
                                 <uc1:UCOptionSelector ID="ucEditSelector" runat="server" 
                                    AssignedValsDataSource='<%#Eval("SOptions") %>'
                                    AvailValsDataSourceID="odsAvailableShippingOptions"
                                    ShowOnlyUsed="false"
                                />
                            </EditItemTemplate>
                        </telerik:GridTemplateColumn>
                    </Columns>
                </MasterTableView>
            
            </telerik:RadGrid>
            </div>
        <asp:Button ID="btnResetData" runat="server" Text="Reset Data" 
                onclick="btnResetData_Click" />
    
        <asp:ObjectDataSource ID="odsShippingItems" runat="server" TypeName="LBInGrid.ShipingItem" SelectMethod="GetTestItems" />

        <asp:ObjectDataSource ID="odsAvailableShippingOptions" runat="server" TypeName="LBInGrid.ShippingOptions" SelectMethod="GetAvailableOptions" />
    </div>
    </form>
</body>
</html>
