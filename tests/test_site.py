# Each job of the site, through its page as a browser posts it, checked in the stand-in's database.
import base64, hashlib, html, os, re, sqlite3, urllib.parse, urllib.request

SITE, DB = 'http://localhost:8080/', os.environ['DB']
EMPLOYEE = dict(txtusername='asha', txtname='Asha Rao', txtmobileno='9800011111', txtEmail='asha@institute.in',
                txtpassword='pw1', txtconpass='pw1')
MEMBER = dict(txtfname='Meena', txtlname='Joshi', DropDownList2='Mumbai', txtmobileno='9800022222', txtaddress1='1 Hill Road',
              txtaddress2='Bandra', DropDownList1='India', txtqualification='MCA', txtdate='1990-05-01', txtemail='meena@institute.in')


def post(page, **fields):
    """Opens the page, then posts its hidden fields with the given ones."""
    form = urllib.request.urlopen(SITE + page).read().decode()
    hidden = dict(re.findall(r'<input type="hidden" name="([^"]+)" id="[^"]*" value="([^"]*)"', form))
    return html.unescape(urllib.request.urlopen(SITE + page, urllib.parse.urlencode({**hidden, **fields}).encode()).read().decode())


def rows(sql):
    with sqlite3.connect(DB) as db:
        return db.execute(sql).fetchall()


def test_register_employee():
    answer = post('Admin_page.aspx', Button1='Register', **EMPLOYEE)
    assert 'record successfully' in answer
    (*fields, password, confirmation), = rows("select * from EmployeeRegister where username='asha'")
    salted = base64.b64decode(password)
    assert [*fields, confirmation] == [*list(EMPLOYEE.values())[:4], password]
    assert salted[16:] == hashlib.pbkdf2_hmac('sha256', b'pw1', salted[:16], 100000)
    assert 'value=' not in ''.join(re.findall(r'<input type="(?:text|password)"[^>]*>', answer))


def test_employee_passwords_must_match():
    assert 'The passwords do not match' in post('Admin_page.aspx', Button1='Register', **{**EMPLOYEE, 'txtconpass': 'pw2'})


def test_register_team_member():
    answer = post('TMRegister.aspx', Button2='Register', **MEMBER)
    assert 'Record Successfully' in answer
    assert rows("select * from tmRegisterDetails where firstname='Meena'") == [tuple(MEMBER.values())]
    assert 'value=' not in ''.join(re.findall(r'<input type="text"[^>]*>', answer))
    assert 'selected' not in answer


def test_team_member_city_is_required():
    assert 'Select the city' in post('TMRegister.aspx', Button2='Register', **{**MEMBER, 'DropDownList2': 'Select'})


def test_team_leaders_approve_leave():
    for page, table in [('TMAshishApprovaed.aspx', 'ashishapprove'), ('TMMahendraApprovaed.aspx', 'mahendraapprove'),
                        ('TMRakeshApprove.aspx', 'Rakeshapplyleave')]:
        with sqlite3.connect(DB) as db:
            db.execute(f"insert into {table} values (7, 'Kiran', 'Sick', '2026-12-01', '2026-12-02', 'Fever', null)")
            db.execute(f"insert into {table} values (8, 'Lata', 'Casual', '2026-12-03', '2026-12-03', 'Travel', null)")
        answer = post(page, **{'GridView1$ctl02$CheckBox1': 'on', 'Button2': 'Submit'})
        assert 'Application has been approved successfully' in answer, page
        assert rows(f'select empid, teamleader from {table} order by empid') == [(7, 'Approved'), (8, 'None Approved')], page
        assert re.search(r'<td>7</td>.*<td>Approved</td>.*<td>8</td>.*<td>None Approved</td>', answer, re.S), page


if __name__ == '__main__':
    passed = failed = 0
    for name, test in [(n, t) for n, t in globals().items() if n.startswith('test_')]:
        try:
            test()
            passed += 1
            print('PASS', name)
        except Exception as e:
            failed += 1
            print('FAIL', name, repr(e))
    print(f'{passed} passed, {failed} failed')
    exit(failed > 0)
