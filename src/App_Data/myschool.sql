create table EmployeeRegister (username nvarchar(50), name nvarchar(50), mobileno nvarchar(50), emailid nvarchar(50), password nvarchar(64), conformpassword nvarchar(64));
create table tmRegisterDetails (firstname nvarchar(50), lastname nvarchar(50), city nvarchar(50), mobileno nvarchar(50), address1 nvarchar(200), Address2 nvarchar(200), Country nvarchar(50), Qualification nvarchar(100), dateofbirth nvarchar(50), Email nvarchar(50));
create table ashishapprove (empid int, name nvarchar(50), leavetype nvarchar(50), fromdate nvarchar(50), todate nvarchar(50), reason nvarchar(200), teamleader nvarchar(50));
create table mahendraapprove (empid int, name nvarchar(50), leavetype nvarchar(50), fromdate nvarchar(50), todate nvarchar(50), reason nvarchar(200), teamleader nvarchar(50));
create table Rakeshapplyleave (empid int, name nvarchar(50), leavetype nvarchar(50), fromdate nvarchar(50), todate nvarchar(50), reason nvarchar(200), teamleader nvarchar(50));
